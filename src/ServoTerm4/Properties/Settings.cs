namespace ServoTerm4.Properties
{
  internal sealed partial class Settings
  {
    // Mono saves a setting that still holds its default as an empty value, so an unchanged Parity or
    // StopBits would read back as "" at the next start. Setting each value again before the save
    // makes Mono write it.
    protected override void OnSettingsSaving(object sender, System.ComponentModel.CancelEventArgs e)
    {
      foreach (System.Configuration.SettingsPropertyValue value in PropertyValues)
      {
        value.PropertyValue = value.PropertyValue;
      }
      base.OnSettingsSaving(sender, e);
    }
  }
}
