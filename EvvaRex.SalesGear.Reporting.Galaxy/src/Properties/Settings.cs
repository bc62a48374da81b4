/*
 * Adds the constructor that the generated static Default instance calls, plus two empty handlers
 * for setting changes and saves.
 */
namespace EvvaRex.SalesGear.Reporting.Galaxy.Properties {
    
    internal sealed partial class Settings {
        
        public Settings() {
        }
        
        /// <summary>
        /// Has no body, so a change reaching it is neither checked nor cancelled.
        /// </summary>
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
