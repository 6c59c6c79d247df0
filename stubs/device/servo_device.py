#!/usr/bin/env python3
# Stand-in for the servo controller on the serial line, a device that is not here. It makes a
# pseudo-terminal pair, links the program's end as COM1 in a folder (the argument; by default
# "ports" in the checkout, which the README's run command hands the program as SCOMM_PORTS),
# echoes what is typed, keeps the lines it receives and sends them back on ESC P, and answers
# ESC H with its title. Each sequence it receives is printed here in readable form.
import os
import pty
import signal
import sys

ESC = b"\x1b"
NAMES = {0x1b: "<ESC>", 0x0d: "<CR>", 0x0a: "<LF>", 0x08: "<BS>"}


def goto(row, col):
    return ESC + b"Y" + bytes([32 + row, 32 + col])


def main():
    folder = sys.argv[1] if len(sys.argv) > 1 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..", "ports")
    os.makedirs(folder, exist_ok=True)
    link = os.path.join(folder, "COM1")
    master, slave = pty.openpty()
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("device on " + os.path.abspath(link), flush=True)
    lines, line, esc = [], b"", False
    try:
        while True:
            data = os.read(master, 1024)
            print("".join(NAMES.get(b, chr(b) if 32 <= b < 127 else "<%02X>" % b) for b in data), flush=True)
            out = b""
            for b in data:
                if esc:
                    esc = b == 0x1b
                    if b == ord("P"):
                        out += b"".join(l + b"\r\n" for l in lines)
                    elif b == ord("H"):
                        out += goto(0, 0) + ESC + b"J" + goto(0, 0) + b"SERVO CONTROLLER (stand-in)" + goto(2, 0) + b"> "
                elif b == 0x1b:
                    esc = True
                elif b == 0x0d:
                    lines.append(line)
                    line = b""
                    out += b"\r\n"
                elif b == 0x08:
                    line = line[:-1]
                    out += b"\b"
                elif 32 <= b < 127:
                    line += bytes([b])
                    out += bytes([b])
            os.write(master, out)
    finally:
        os.remove(link)


if __name__ == "__main__":
    main()
