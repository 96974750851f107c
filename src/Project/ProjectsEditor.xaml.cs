/*
 * A templated control that owns the document collection for projects, the recent-projects list
 * kept in user settings, and an optional report printer. It listens weakly to the collection's
 * Current and IsChanged properties. Either change refreshes the main window title, and a change of
 * Current also switches the printer's report to that of the current document. Helpers locate the
 * ProjectEditor child showing a given or the current project, and build a display file name from
 * the project's name.
 */
namespace LorsaRa.DesignCenter.Project {
    using LorsaRa.UI.WPF.Controls;
    using LorsaRa.Common;
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using LorsaRa.UI.WPF.Documents;
    using System.ComponentModel;
    using LorsaRa.UI.WPF.Reports;
    using System.Runtime.CompilerServices;
    using LorsaRa.UI.WPF;
    using LorsaRa.Common.Collections;
    using LorsaRa.Common.Serialization;
    using LorsaRa.UI.WPF.Properties;
    using LorsaRa.Common.XML;
    using System.Xml.Serialization;
    using LorsaRa.Common.Documents;
    using LorsaRa.DesignCenter.Properties;

    /// <summary>
    /// Interaction logic
    /// </summary>
    public class ProjectsEditor : Control, IWeakEventListener {

        // Properties

        public static readonly DependencyProperty UIDocumentsProperty = DependencyProperty.Register(
                "UIDocuments", typeof( UIDocuments ), typeof( ProjectsEditor )
            );

        /// <summary>
        /// Setting or replacing the printer immediately loads it with the current document's report
        /// through the change callback.
        /// </summary>
        public static readonly DependencyProperty ReportPrintProperty = DependencyProperty.Register(
                "ReportPrint", typeof( ReportPrint ), typeof( ProjectsEditor ),
                new PropertyMetadata( OnReportPrintChange )
            );

        public static readonly DependencyProperty WelcomePageVisibilityProperty = DependencyProperty.Register(
                "WelcomePageVisibility", typeof( Visibility ), typeof( ProjectsEditor ),
                new UIPropertyMetadata( Visibility.Visible )
            );

        /// <summary>
        /// The template used to show a project. It is only stored here for the control's template
        /// to read.
        /// </summary>
        public static readonly DependencyProperty ProjectTemplateProperty = DependencyProperty.Register(
                "ProjectTemplate", typeof( DataTemplate ), typeof( ProjectsEditor )
            );

        #region Constructors

        static ProjectsEditor() {
            // Override DefaultStyleKeyProperty
            DefaultStyleKeyProperty.OverrideMetadata( typeof( ProjectsEditor ), new FrameworkPropertyMetadata( typeof( ProjectsEditor ) ) );
        }

        /// <summary>
        /// The document collection and its settings-backed recent list are created in the
        /// constructor, so UIDocuments is set before any caller such as MainPage or the welcome
        /// page reads it.
        /// </summary>
        public ProjectsEditor() {
            #region Initialize UIDocuments


            // Recent projects are stored in the "RecentProjects" user setting of the default
            // settings instance.
            var settingsDataSource = new UIDocuments.SettingsDataSource( Guid.NewGuid(), Properties.Settings.Default, "RecentProjects" );

            // GetFileName is attached as the naming method, so documents holding a project are
            // named after the project.
            UIDocuments = new UIDocuments( new Documents(), settingsDataSource ).Also(
                d => d.GetDocumentFileNameMethod = GetFileName );

            // Two separate weak subscriptions, each filtered to one property name. Other property
            // changes on the collection never reach ReceiveWeakEvent.
            PropertyChangedEventManager.AddListener( UIDocuments.Documents, this, "Current" );
            PropertyChangedEventManager.AddListener( UIDocuments.Documents, this, "IsChanged" );


            #endregion
        }



        #endregion

        #region Methods

        #region Properties

        public UIDocuments UIDocuments {
            get { return GetValue( UIDocumentsProperty ) as UIDocuments; }
            set { SetValue( UIDocumentsProperty, value ); }
        }

        public ReportPrint ReportPrint {
            get { return GetValue( ReportPrintProperty ) as ReportPrint; }
            set { SetValue( ReportPrintProperty, value ); }
        }

        public DataTemplate ProjectTemplate {
            get { return GetValue( ProjectTemplateProperty ) as DataTemplate; }
            set { SetValue( ProjectTemplateProperty, value ); }
        }

        #endregion

        #region Events

        #region IWeakEventListener Members

        /// <summary>
        /// Accepts only property changes from the document collection and throws for any other
        /// manager. Property names other than the two handled fall through and still return true.
        /// </summary>
        public bool ReceiveWeakEvent( Type managerType, object sender, EventArgs e ) {
            if (managerType == typeof( PropertyChangedEventManager ) &&
                sender == UIDocuments.Documents) {

                switch (( e as PropertyChangedEventArgs ).PropertyName) {
                    case "IsChanged":
                        UpdateApplicationTitle();
                        break;

                    // A new current document changes both the title and the report, while
                    // IsChanged affects only the title.
                    case "Current":
                        UpdateApplicationTitle();
                        SetReportFromCurrentDocument();
                        break;
                }

                return true;
            }
            else {
                throw new InvalidOperationException( String.Format( "No weak event listener defined for weak event manager of {0} type", managerType ) );
            }
        }

        #endregion

        #endregion

        #region Commands

        /// <summary>
        /// Searches the visual descendants for the first ProjectEditor whose Project is the same
        /// reference as the argument. It returns null when none matches.
        /// </summary>
        public ProjectEditor GetProjectEditor( IProject project ) {
            return (
                from item in this.AllChildren( false ).OfType<ProjectEditor>()
                where item.Project == project
                select item ).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when there are no documents or no current document.
        /// </summary>
        public ProjectEditor GetCurrentProjectEditor() {
            var projects = UIDocuments;
            if (projects == null) return null;

            var document = projects.Documents.Current;
            if (document == null) return null;

            // A current document whose data is not an IProject is passed as null, which matches an
            // editor that has no project.
            var editor = GetProjectEditor( document.Data as IProject );
            if (editor != null) return editor;

            var editors = this.AllChildren( false ).OfType<ProjectEditor>().ToArray();
            // The fallback works only with exactly one editor. Zero editors give null, and two or
            // more make SingleOrDefault throw InvalidOperationException.
            return editors.SingleOrDefault();
        }

        /// <summary>
        /// Documents without a project get an empty name. Otherwise the project name in the current
        /// or default culture is used, and an empty name falls back to the document's own name; for
        /// example, a project named "Bridge" yields "Bridge".
        /// </summary>
        public static String GetFileName( IDocument document ) {
            var project = document.Data as IProject;
            if (project == null) {
                return String.Empty;
            }

            var result = project.Name.CurrentOrDefault();
            if (!String.IsNullOrEmpty( result )) {
                return result;
            }

            return document.Name;
        }

        /// <summary>
        /// Without a printer nothing happens. A current document that is not an IUIDocument clears
        /// the report rather than leaving the previous one.
        /// </summary>
        private void SetReportFromCurrentDocument() {
            var reportPrint = ReportPrint; if (reportPrint == null) return;

            var doc = UIDocuments.Documents.Current as IUIDocument;
            if (doc != null) {
                reportPrint.Report = doc.Report;
            }
            else {
                reportPrint.Report = null;
            }
        }

        /// <summary>
        /// The title takes the form "&lt;application name&gt; - &lt;converted text&gt;", where the
        /// converter turns the current document into its name with state text. A null current
        /// document is still passed to the converter.
        /// </summary>
        private void UpdateApplicationTitle() {
            Application.Current.MainWindow.Title = string.Format( "{0} - {1}",
                LorsaRa.Common.ApplicationInfo.Instance.Name,
                LorsaRa.Common.WPF.Converters.DocumentToNameWithStateConverter.Instance.Convert( new Object[] {
                    UIDocuments.Documents.Current
                }, typeof( string ), null, System.Globalization.CultureInfo.CurrentUICulture )
                );
        }

        #endregion

        // Handle ReportPrintChange
        private static void OnReportPrintChange( DependencyObject d, DependencyPropertyChangedEventArgs e ) {
            ( d as ProjectsEditor ).SetReportFromCurrentDocument();
        }

        #endregion

    }
}
