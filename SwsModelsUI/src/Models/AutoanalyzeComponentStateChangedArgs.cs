/*
 * Carries the new autoanalyze state to AutoanalyzeComponentStateChanged handlers.
 */
namespace SwsModelsUI.Models
{
    public class AutoanalyzeComponentStateChangedArgs
    {
        public SwsSettingsItemState AutoanalyzeComponentNewState { get; }

        /// <summary>
        /// The state is set only here, so handlers cannot change it.
        /// </summary>
        public AutoanalyzeComponentStateChangedArgs(SwsSettingsItemState autoanalyzeComponentNewState)
        {
            AutoanalyzeComponentNewState = autoanalyzeComponentNewState;
        }
    }
}
