namespace LorsaRa.DesignCenter {
    using System;

    /// <summary>
    /// The concrete application and its start: one running copy, to which a later launch hands its
    /// files.
    /// </summary>
    public class DesignCenterApp : App {

        #region Methods

        [STAThread]
        public static void Main( String[] args ) {
            new SingleInstanceApplicationHelper { CreateApplication = () => new DesignCenterApp() }.Run( args );
        }

        #endregion

    }
}
