/*
 * The application's main page, which keeps a projects editor and a welcome page stacked in one
 * grid and shows the welcome page only while no project document is open. Both children are
 * created lazily by their property getters, and the editor is always built first because the
 * welcome page reads its recent-files list. A weak collection-changed subscription on the editor's
 * document collection drives the switching between the two views.
 */
namespace LorsaRa.DesignCenter {
    using LorsaRa.Common.Collections;
    using LorsaRa.DesignCenter.Project;
    using LorsaRa.UI.WPF;
    using LorsaRa.UI.WPF.Documents;
    using System;
    using System.Collections.Specialized;
    using System.Windows;
    using System.Windows.Controls;

    // Interaction logic
    public partial class MainPage : MainPageBase, IWeakEventListener {

        #region Fields

        // Fields - Controls

        private ProjectsEditor _projectsEditor;
        private WelcomePage _welcomePage;

        #endregion

        #region Constructors

        /// <summary>
        /// Adding the welcome page runs its getter, which in turn creates the projects editor and
        /// inserts it at index 0 of the grid, so the editor ends up beneath the welcome page.
        /// </summary>
        public MainPage() {
            InitializeComponent();
            _grid.Children.Add( WelcomePage );
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access. Every caller, including the constructor, ReceiveWeakEvent and
        /// the show/hide helpers, goes through this getter, so it never returns null.
        /// </summary>
        public ProjectsEditor ProjectsEditor {
            get {
                if (_projectsEditor == null) {

                    // Initialize and setup ProjectsEditor


                    _projectsEditor = new ProjectsEditor {
                    };
                    // Inserting at index 0 keeps the editor below any child added later, such as
                    // the welcome page, so the welcome page covers it when visible.
                    _grid.Children.Insert( 0, _projectsEditor );

                    // Setup

                    CommandBindings.AddRange( _projectsEditor.UIDocuments.CommandBindings );
                    // The weak subscription lets the document collection notify this page without
                    // holding a strong reference to it, and every add or remove then calls
                    // ReceiveWeakEvent.
                    CollectionChangedEventManager.AddListener( _projectsEditor.UIDocuments.Documents, this );
                }
                return _projectsEditor;
            }
        }

        /// <summary>
        /// Reading ProjectsEditor here forces the editor into existence before the welcome page, so
        /// the recent-projects list is bound to the editor's recent files.
        /// </summary>
        public WelcomePage WelcomePage {
            get {
                if (_welcomePage == null) {

                    // Initialize and setup WelcomePage


                    _welcomePage = new WelcomePage {
                        RecentProjects = ProjectsEditor.UIDocuments.RecentFiles
                    };
                }
                return _welcomePage;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lets callers test for the editor without going through the ProjectsEditor getter, which
        /// would create it.
        /// </summary>
        public bool ProjectsEditorCreated {
            get { return _projectsEditor != null; }
        }

        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Handles only collection changes from the editor's document list. An empty list brings
        /// back the welcome page and any other count hides it, and events from any other manager
        /// throw.
        /// </summary>
        public bool ReceiveWeakEvent( Type managerType, object sender, EventArgs e ) {
            if (managerType == typeof( CollectionChangedEventManager ) &&
                sender == ProjectsEditor.UIDocuments.Documents) {

                if (ProjectsEditor.UIDocuments.Documents.IsEmpty) {
                    ShowWelcomePage();
                }
                else {
                    HideWelcomePage();
                }
                return true;
            }
            else {
                throw new InvalidOperationException( String.Format( "No weak event listener defined for weak event manager of {0} type", managerType ) );
            }
        }

        /// <summary>
        /// Disabling the editor keeps its command bindings and input inactive while the welcome
        /// page covers it.
        /// </summary>
        private void ShowWelcomePage() {
            WelcomePage.Visibility = Visibility.Visible;
            ProjectsEditor.IsEnabled = false;

            WelcomePage.Focus();
        }

        /// <summary>
        /// Re-enables the editor and moves focus to it after the last document change leaves at
        /// least one document open.
        /// </summary>
        private void HideWelcomePage() {
            WelcomePage.Visibility = Visibility.Collapsed;
            ProjectsEditor.IsEnabled = true;

            ProjectsEditor.Focus();
        }

        #endregion

    }
}
