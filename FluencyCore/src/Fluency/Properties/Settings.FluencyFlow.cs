/*
 * The setting is user-scoped, so a changed value is kept per user and otherwise falls back to a
 * database file named FluencyFlow.db. DALOps.Query opens every FluencyFlow connection with it.
 */
namespace Fluency.Properties {

    internal sealed partial class Settings {

        /// <summary>
        /// ADO.NET (SQLite) connection string of the FluencyFlow workflow database.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=FluencyFlow.db")]
        public string FluencyFlowConnectionString {
            get {
                return ((string)(this["FluencyFlowConnectionString"]));
            }
            set {
                this["FluencyFlowConnectionString"] = value;
            }
        }
    }
}
