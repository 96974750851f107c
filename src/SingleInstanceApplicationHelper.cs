/*
 * When another instance of the application is launched, its command-line arguments are opened as
 * project documents in the running instance, after which the base handling runs.
 */
namespace LorsaRa.DesignCenter {
    using LorsaRa.UI.WPF;
    using Microsoft.VisualBasic.ApplicationServices;
    using System.Linq;

    public class SingleInstanceApplicationHelper : LorsaRa.UI.WPF.SingleInstanceApplicationHelper {

        #region Methods

        protected override void OnStartupNextInstance( StartupNextInstanceEventArgs e ) {
            // Both checks are needed: before initialization, or when the page is not a MainPage,
            // the arguments are not opened, but the base call still runs.
            if (AppInitialization.Instance != null) {
                var mainPage = AppInitialization.Instance.Page as MainPage;
                if (mainPage != null) {
                    // Reading ProjectsEditor creates the editor if it does not exist yet. The
                    // whole command line goes to OpenValid.
                    mainPage.ProjectsEditor.UIDocuments.OpenValid( e.CommandLine.ToArray() );
                }
            }
            base.OnStartupNextInstance( e );
        }

        #endregion

    }
}
