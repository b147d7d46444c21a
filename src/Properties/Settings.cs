/*
 * Extends the generated settings class so that, on each save, every loaded value is assigned back
 * to itself before the base save handler runs.
 */
namespace MapEditor.Properties {
    
    internal sealed partial class Settings {
        
        // Mono は既定値のままの設定を空の値で保存するので、保存の前に各値を設定し直す
        protected override void OnSettingsSaving(object sender, global::System.ComponentModel.CancelEventArgs e) {
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                value.PropertyValue = value.PropertyValue;
            }
            base.OnSettingsSaving(sender, e);
        }
    }
}
