namespace Syncfusion.ComponentModel
{
    /// <summary>
    /// Class wraps the <see cref="Command"/> pattern.
    /// </summary>
    public abstract class SyncfusionCommand
    {

        #region Public Properties

        ///<summary>
        ///Returns Short description of the command.
        ///</summary>
        public abstract string Description
        {
            get;
        }

        #endregion

        #region Public Methods

        ///<summary>
        ///Method which does the actual logic of command.
        ///</summary>
        public abstract void Execute();

        #endregion
    }
}
