namespace SYRAVIO.Comm
{
    /// <summary>
    /// Constants to specify number of stop bits
    /// </summary>
    public enum StopBits
    {
        /// <summary>
        /// use as stop bits value: 0
        /// </summary>
        None = 0,

        /// <summary>
        /// use as stop bits value: 1
        /// </summary>
        One = 1,

        /// <summary>
        /// use as stop bits value: 2
        /// </summary>
        Two = 2,

        /// <summary>
        /// use as stop bits value: 2
        /// </summary>
        OnePointFive = Two,
    }

    /// <summary>
    /// Constants to specify cummunication port mode ni 
    /// </summary>
    public enum ConnectMode
    {
        /// <summary>
        /// Connect hase to be executed without wait till connection is established
        /// can be use to connect to not available port
        /// use as connect mode value: 0
        /// </summary>
        NonBlocking = 0,

        /// <summary>
        ///  Connect hase not to return until connection is established
        ///  use as connect mode value: 1
        /// </summary>
        Blocking = 1,
    }

    /// <summary>
    /// Constants to specify mode to pass data from input buffer
    /// </summary>
    public enum InputMode
    {
        /// <summary>
        /// data to pass as string
        /// use as input mode value: 0
        /// </summary>
        comInputModeText = 0,

        /// <summary>
        /// data to pass as array of number 
        /// use as input mode value: 1
        /// </summary>
        comInputModeBinary = 1,

        /// <summary>
        /// data to pass as string in hex notification 
        /// use as input mode value: 2
        /// </summary>
        comInputModeHexString = 2,
    }

    /// <summary>
    /// Enumeration defining the various com port event codes
    /// </summary>
    public enum OnCommEventCode
    {
        // Data transmitted and buffer is empty
        SCOMM_EV_SEND = 4,

        // Data received and buffer is not empty
        SCOMM_EV_RECEIVE = 1,

        // CTS signal pin changed
        SCOMM_EV_CTS = 8,

        // DSR signal pin changed
        SCOMM_EV_DSR = 16,

        // DCD signal pin changed
        SCOMM_EV_CD = 32,

        // RING signal pin changed
        SCOMM_EV_RING = 256,

        // Preseted number of characters received
        SCOMM_EV_CHAR = 2,

        // Trigger character received
        SCOMM_EV_TRIGGER = (1 << 27),

        // Transmission with error in 3964 protocol
        SCOMM_EV_3964 = (1 << 31),

        // Alias
        SCOMM_EV_RLSD = 32,

        // Break signal occured
        SCOMM_EV_BREAK = (1 << 6),

        // RX buffer is 80% full
        SCOMM_EV_RX80FULL = 1024,

        // TX cache is empty
        SCOMM_EV_TXCACHE_EMPTY = (1 << 24),

        // RX characters count changed
        SCOMM_EV_RXCOUNT = (1 << 25),
    }

    /// <summary>
    /// Constants to specify argument OnPacketCode
    /// </summary>
    public enum OnDataPacketEventCode
    {
        /// <summary>
        /// Result codes passed with a data packet event.
        /// </summary>
        SCOMM_DATAPACKET_ERR = 0,
        SCOMM_DATAPACKET_OK = 1,
        SCOMM_DATAPACKET_NOK = 2,
    }

    /// <summary>
    /// Constants to specify a flags for Handshake type in SetportEx method calling
    /// </summary>
    public enum Handshake
    {
        /// <summary>
        /// use as handshake type value for no handshaking: 0
        /// </summary>
        None = 0,

        /// <summary>
        /// use as handshake type value for Hardware RTS/CTS handshaking: 0x0010
        /// </summary>
        RequestToSend = 0x10,

        /// <summary>
        /// use as handshake type value for RTS/CTS and XON/XOFF handshaking: 0x0090
        /// </summary>
        RequestToSendXOnXOff = (int)Handshaking.SCOMM_HANDSHAKE_RTSXONXOFF,
    }


    /// <summary>
    /// Constants to specify a flags for parity type in SetportEx method calling
    /// </summary>
    public enum Parity
    {
        /// <summary>No parity check occurs.</summary>
        None = (char)PARITY_VALUE.NONE,

        /// <summary>Sets the parity bit so that the count of bits set is an even 
        /// number.</summary>
        Even = (char)PARITY_VALUE.EVEN,

        /// <summary>Sets the parity bit so that the count of bits set is an odd 
        /// number.</summary>
        Odd = (char)PARITY_VALUE.ODD,

        /// <summary>Leaves the parity bit set to 1.</summary>
        Mark = (char)PARITY_VALUE.MARK,

        /// <summary>Leaves the parity bit set to 0.</summary>
        Space = (char)PARITY_VALUE.SPACE,
    }


    /// <summary>
    /// Constants to specify an common type if com port
    /// </summary>
    public enum ComType
    {
        /// <summary>
        ///  valid comm type not found
        /// </summary>
        COMTYPE_INVALID = 0xff,

        /// <summary>
        ///  serial port comm port type
        /// </summary>
        COMTYPE_RS232 = 0x00,

        /// <summary>
        ///  RS485 comm port type
        /// </summary>
        COMTYPE_RS485 = 0x01,

        /// <summary>
        ///  ISDN comm port type (not supported)
        /// </summary>
        COMTYPE_ISDN = 0x0a,

        /// <summary>
        ///  modem comm port type (not supported)
        /// </summary>
        COMTYPE_TAPI = 0x02,

        /// <summary>
        ///  tcp/ip server comm port type (not supported)
        /// </summary>
        COMTYPE_WINSOCK_SERVER = 0x15,

        /// <summary>
        ///  tcp/client server comm port type (not supported)
        /// </summary>
        COMTYPE_WINSOCK_CLIENT = 0x16,
    }

    /// <summary>
    /// Constants to specify an port state for the connect action 
    /// </summary>
    public enum OnPlugEventCode
    {
        // port state SCOMM_PORT_STATE_NOTHING: No changes
        /// <summary>
        /// port state is nothing 
        /// </summary>
        SCOMM_PORT_STATE_NOTHING = 0,

        // port state SCOMM_PORT_STATE_PLUGGED: Port plugged now
        /// <summary>
        /// port is plugged now
        /// </summary>
        SCOMM_PORT_STATE_PLUGGED = 1,

        // port state SCOMM_PORT_STATE_UNPLUGGED: Port unplugged now
        /// <summary>
        /// port is unplugged now
        /// </summary>
        SCOMM_PORT_STATE_UNPLUGGED = 2,

        // port state SCOMM_NETWORK_STATE_PLUGGED: network is online
        /// <summary>
        /// network is online now
        /// </summary>
        SCOMM_NETWORK_STATE_PLUGGED = 11,

        // port state SCOMM_NETWORK_STATE_UNPLUGGED: network is offline
        /// <summary>
        /// network is unplugged now
        /// </summary>
        SCOMM_NETWORK_STATE_UNPLUGGED = 12,
    }

    /// <summary>
    /// Constants to specify an error code of the port presence test
    /// </summary>
    /// <remarks>
    /// if emun value not equal SCOMM_PORT_AVAILABLE_READY a port is not available
    /// </remarks>
    public enum PortPresent
    {
        /// <summary>
        /// return code if port not present : 0
        /// </summary>
        SCOMM_PORT_UNAVAILABLE = 0,

        /// <summary>
        /// return code if port ready to use: 1
        /// </summary>
        SCOMM_PORT_AVAILABLE_READY = 1,

        /// <summary>
        /// return code if port is busy : 2
        /// </summary>
        SCOMM_PORT_AVAILABLE_BUSY = 2,
    }


    /// <summary>
    /// Constants to specify an port state flags for IsPortPresent method calling
    /// </summary>
    [System.Flags]
    public enum PortPresentMode
    {
        /// <summary>
        /// use as value for default setting
        /// </summary>
        SCOMM_PORT_NO_OPTION_SET = 0x0000,

        /// <summary>
        /// use as flag value for no busy telst
        /// </summary>
        SCOMM_PORT_NO_BUSYCHECK = 0x0001,

        /// <summary>
        /// use as flag value to obtain an interface type in the devise description
        /// </summary>
        SCOMM_PORT_GET_TYPE_NAME = 0x0002,

        /// <summary>
        /// use as flag value to test: 0x10000000
        /// </summary>
        SCOMM_PORT_USE_SEARCH_2 = (1 << 28)
    }



    /// <summary>
    /// Constants to specify status flags from the corresponding Ethernet device
    /// </summary>
    public enum SNGStatus
    {
        /// <summary>
        /// use as flag value to detect Cable error: 0x10
        /// </summary>
        SNG_STATUS_FAILURE_CABLE = 0x10,

        /// <summary>
        /// use as flag value to detect Ethernet error: 0x20
        /// </summary>
        SNG_STATUS_FAILURE_ETHERNET = 0x20,

        /// <summary>
        /// use as flag value to detect Address error: 0x40
        /// </summary>
        SNG_STATUS_FAILURE_ADDRESS = 0x40,

        /// <summary>
        /// use as flag value to detect Routing error: 0x80
        /// </summary>
        SNG_STATUS_FAILURE_ROUTING = 0x80
    }

    //************************************
    // Filter flags used in the setPortEx and
    // DataFilter property
    public enum DataFilter : int
    {
        /// <summary>
        /// These flags sit in bits 24 to 28, above the low bits, so they can be ORed into one int
        /// with other option bits without overlap.
        /// </summary>
        FLAG_DATA_FILTER_RX_STRIP_NULL = (1 << 24),
        FLAG_DATA_FILTER_TX_STRIP_NULL = (1 << 25),
        FLAG_DATA_FILTER_TX_ADD_NULL = (1 << 26),
        FLAG_DATA_FILTER_TX_DOUBLE_FF = (1 << 27),
        FLAG_DATA_FILTER_RX_STRIP_FF = (1 << 28),
    }
    //************************************

    //************************************
    // Xmodem options flags for various
    // SCOMM file send and receive functions
    public enum FileOptions
    {
        /// <summary>
        /// Single-bit flags that can be ORed together; XMODEM_REQ_FILE includes the bit of
        /// XMODEM_REQ_FILE_INFO, 0x1000 | 0x2000 = 0x3000.
        /// </summary>
        FO_HONOR_DIR = (1 << 4),
        FO_HONOR_OPTIONS = (1 << 5),
        FO_ZM_RESUME = (1 << 6),
        FO_ZM_SKIP_IF_ABSENT = (1 << 7),
        FO_ZM_TXNORZ = (1 << 8),
        FO_XMODEM_REQ_FILE_INFO = (1 << 12),
        FO_XMODEM_REQ_FILE = ((1 << 13) | (1 << 12)),
        /// <summary>
        /// Has the same value as FO_XMODEM_REQ_FILE, 0x3000, so the two cannot be told apart after
        /// conversion to int.
        /// </summary>
        FO_KERMIT_REQ_FILE = ((1 << 13) | (1 << 12)), //Kermit option

        // zmodem receive options ( file receiving )
        FO_ZM_RX_NEWER_OR_LONGER = 1,
        /// <summary>
        /// The receive options from here on are sequential values, not bits, so only one may be
        /// used and they must not be ORed. Values from FO_ZM_RX_APPEND = 3 onward count up by one:
        /// REPLACE 4, NEWER 5, IF_DIFFERENT 6, IF_ABSENT 7, CHANGE_NAME 8.
        /// </summary>
        FO_ZM_RX_IF_CRC = 2,
        FO_ZM_RX_APPEND = 3,
        /// <summary>
        /// The receive values 1 to 8 share bit patterns with small values but not with the flag
        /// bits above, which start at 0x10.
        /// </summary>
        FO_ZM_RX_REPLACE,
        FO_ZM_RX_NEWER,
        FO_ZM_RX_IF_DIFFERENT,
        FO_ZM_RX_IF_ABSENT,
        FO_ZM_RX_CHANGE_NAME
    }
    //************************************


    //************************************
    // Input buffer threshold flags which
    // controls mode of response to external event
    //
    public enum SCOMM_RTHRESHOLD_MODE
    {
        // less data came one char after one
        // there is min number of bytes in the input buffer
        // SCOMM_EV_CHAR event is called is when one byte arrived
        SCOMM_STD_RTHRESHOLD = -1, // Default mode

        // more data came one char after one
        // there is min number of bytes in the input buffer
        // SCOMM_EV_CHAR event is called if there are some bytes in the buffer
        // and no more arived whithin 200 mS
        SCOMM_STRICT_RTHRESHOLD = -2, // IsIP compatible mode

        // there is no way to retrieve SCOMM_STD_RTHRESHOLD property
        // SCOMM_DEFAULT_RTHRESHOLD senerio is set by setting
        // SCOMM_STD_RTHRESHOLD property to -1
        SCOMM_DEFAULT_RTHRESHOLD = -3,
    }

    //*************************************

    public enum Priority
    {
        /// <summary>
        /// Ordered levels from 0 to 5; DEFAULT is 15, outside that range, so it cannot be compared
        /// by size with the others.
        /// </summary>
        PRIORITY_VERY_LOW = 0,      // 0x00
        PRIORITY_LOW = 1,           // 0x01
        PRIORITY_MEDIUM = 2,        // 0x02
        PRIORITY_HIGH = 3,          // 0x03
        PRIORITY_VERY_HIGH = 4,     // 0x04
        PRIORITY_ULTRA_HIGH = 5,    // 0x05
        PRIORITY_DEFAULT = 15       // 0x0F
    }

    //************************************
    // Flags for the setPortHandleShare method
    public enum SHARED_HANDLE_INFO
    {
        /// <summary>
        /// Selects an action, not a set of bits, so exactly one value is passed per call.
        /// </summary>
        SH_HANDLE_ALLOC = 0,   // allocate main shared access data
        SH_HANDLE_ALLOC2 = 1,  // use extended protection for the data
        SH_HANDLE_FREE = 2     // free the shared access object
    }

    //************************************

    public enum Protocol
    {
        /// <summary>
        /// Each protocol has its own value up to 9 except where an alias is declared below.
        /// </summary>
        PROTOCOL_ASCII = 0,
        PROTOCOL_XMODEM = 1,
        PROTOCOL_XMODEMCRC = 2,
        PROTOCOL_YMODEM = 3,
        PROTOCOL_YMODEMBATCH = 4,
        PROTOCOL_ZMODEM = 5,
        PROTOCOL_ZMODEM_SAFE = 6,
        PROTOCOL_3964 = 7,
        PROTOCOL_YMODEMBATCH_G = 8,
        PROTOCOL_KERMIT = 9,
        /// <summary>
        /// Same value as PROTOCOL_ZMODEM_SAFE, 6, so both names pick one protocol.
        /// </summary>
        PROTOCOL_ZMODEM_SAVE = 6,
        /// <summary>
        /// Same value as PROTOCOL_YMODEM, 3.
        /// </summary>
        PROTOCOL_XMODEM1K = PROTOCOL_YMODEM,

        /// <summary>
        /// Enum members may refer to ones declared later, so this start marker is 10, the value of
        /// PROTOCOL_XMODEM_32K.
        /// </summary>
        EXMODEM_START = PROTOCOL_XMODEM_32K,

        /// <summary>
        /// The block-size protocols run from 10 to 16 with no gaps, so EXMODEM_START to EXMODEM_END
        /// marks the whole range, 10 to 16 inclusive.
        /// </summary>
        PROTOCOL_XMODEM_32K = 10,
        PROTOCOL_XMODEM_64K = 11,
        PROTOCOL_XMODEM_8K = 12,
        PROTOCOL_XMODEM_2K = 13,
        PROTOCOL_XMODEM_1K = 14,
        PROTOCOL_XMODEM_05K = 15,
        PROTOCOL_XMODEM_01K = 16,

        /// <summary>
        /// The EXMODEM names are aliases of the XMODEM values above and add no new protocols.
        /// </summary>
        PROTOCOL_EXMODEM_32K = PROTOCOL_XMODEM_32K,
        PROTOCOL_EXMODEM_64K = PROTOCOL_XMODEM_64K,
        PROTOCOL_EXMODEM_8K = PROTOCOL_XMODEM_8K,
        PROTOCOL_EXMODEM_2K = PROTOCOL_XMODEM_2K,
        PROTOCOL_EXMODEM_1K = PROTOCOL_XMODEM_1K,
        PROTOCOL_EXMODEM_05K = PROTOCOL_XMODEM_05K,
        PROTOCOL_EXMODEM_01K = PROTOCOL_XMODEM_01K,

        EXMODEM_END = PROTOCOL_EXMODEM_01K,
        /// <summary>
        /// 17 is not used, so a range check on 10 to 16 does not include PROTOCOL_BIN.
        /// </summary>
        PROTOCOL_BIN = 18,
    }

    // Handshaking options
    public enum Handshaking
    {
        /// <summary>
        /// Hardware and software handshake bits are combined by OR: 0x10 | 0x80 = 0x90.
        /// </summary>
        SCOMM_HANDSHAKE_NONE = 0,

        // XON/XOFF software handshaking
        SCOMM_HANDSHAKE_XONXOFF = 0x80, // 128

        // RTS/CTS hardware handshaking
        SCOMM_HANDSHAKE_RTS = 0x10, // 16
        /// <summary>
        /// RTS and CTS names share one value, so each pair selects the same mode.
        /// </summary>
        SCOMM_HANDSHAKE_CTS = 0x10, // 16

        // RTS/CTS and XON/XOFF handshaking
        SCOMM_HANDSHAKE_RTSXONXOFF = 0x90, // 144
        /// <summary>
        /// Same value as SCOMM_HANDSHAKE_RTSXONXOFF, 0x90.
        /// </summary>
        SCOMM_HANDSHAKE_CTSXONXOFF = 0x90, // 144

        // DTR/DSR hardware handshaking
        SCOMM_HANDSHAKE_DTR = 0x20, // 32
        /// <summary>
        /// DTR/DSR uses bit 0x20, separate from the RTS/CTS bit 0x10.
        /// </summary>
        SCOMM_HANDSHAKE_DSR = 0x20, // 32

        // DTR/DSR and XON/XOFF handshaking
        SCOMM_HANDSHAKE_DTRXONXOFF = 0xA0, // 160
        /// <summary>
        /// Same value as SCOMM_HANDSHAKE_DTRXONXOFF, 0x20 | 0x80 = 0xA0.
        /// </summary>
        SCOMM_HANDSHAKE_DSRXONXOFF = 0xA0, // 160
    }

    // Output FIFO controls
    public enum FIFOControl
    {
        // No FIFO
        SCOMM_FIFO_OFF = 0,

        // use as FIFO trigger: 1 when FIFO contains low count of data 
        SCOMM_FIFO_LOW = 1,

        // use as FIFO trigger: 2 when FIFO contains medium count of data
        SCOMM_FIFO_MEDIUM = 2,

        // use as FIFO trigger: 3 when FIFO contains high count of data 
        SCOMM_FIFO_HIGH = 3,
    }

    /// <summary>
    /// Each value is the character code of the letter, so casting to char gives 'N', 'E', 'O', 'M'
    /// or 'S'; the Parity enum takes these values.
    /// </summary>
    public enum PARITY_VALUE
    {
        NONE = 'N',
        EVEN = 'E',
        ODD = 'O',
        MARK = 'M',
        SPACE = 'S'
    }

    // Timeout values in milliseconds
    public enum Timeouts
    {
        /// <summary>
        /// Values are in milliseconds; the name gives seconds, for example SEC0_05 is 50 ms and
        /// SEC_60 is 60000 ms.
        /// </summary>
        SEC0_01 = 10,
        SEC0_05 = 50,
        SEC0_1 = 100,
        SEC0_5 = 500,
        SEC_1 = 1000,
        SEC_2 = 2000,
        SEC_3 = 3000,
        SEC_4 = 4000,
        SEC_5 = 5000,
        SEC_10 = 10000,
        SEC_20 = 20000,
        SEC_30 = 30000,
        SEC_40 = 40000,
        SEC_50 = 50000,
        SEC_60 = 60000,
    }

    // Trigger actions
    public enum TriggerAction
    {
        /// <summary>
        /// An action code chosen one at a time, not a set of bits; ADD and DEL pairs for each kind
        /// follow in order.
        /// </summary>
        SCOMM_TRIGGER_ADD = 0,
        SCOMM_TRIGGER_DEL = 1,
        SCOMM_TRIGGER_CLEAR = 2,
        SCOMM_TRIGGER_ADD_ZMODEM = 3,
        SCOMM_TRIGGER_DEL_ZMODEM = 4,
        SCOMM_TRIGGER_ADD_KERMIT = 5,
        SCOMM_TRIGGER_DEL_KERMIT = 6,
        SCOMM_TRIGGER_ADD_EXMODEM = 7,
        SCOMM_TRIGGER_DEL_EXMODEM = 8,
    }

    // Kind of trigger that was signaled
    public enum TriggerSignaled
    {
        /// <summary>
        /// Tells which kind of trigger fired; NONE is 0 when none did.
        /// </summary>
        SCOMM_TRIGGER_IS_NONE = 0,
        SCOMM_TRIGGER_IS_USER = 1,
        SCOMM_TRIGGER_IS_ZMODEM = 2,
        SCOMM_TRIGGER_IS_KERMIT = 3,
        SCOMM_TRIGGER_IS_EXMODEM = 4,
    }
}
