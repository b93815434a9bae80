using System.Security;
using System.Windows;

namespace ProPresenterCore.ProCore.Interop
{
    #region class  ProOperationState

    /// <summary>
    /// Lifecycle stages an effect passes through.
    /// </summary>
    public enum ProOperationState
    {
        Prerolling, // setup for 'ready'
        Ready,      // resources are loaded and the effect is ready
        Activated,  // effect is currently activated and being processed up to the screen
        Deactivated,// effect still processes, but the operation is shutting down
        Released    // resource can be released
    };

    #endregion
}
