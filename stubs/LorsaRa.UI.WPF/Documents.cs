// Stands in for the maker's WPF framework (LorsaRa.UI.WPF.Documents): documents saved to and opened from
// XML files, with their commands and recent files.
namespace LorsaRa.UI.WPF.Documents {
    using LorsaRa.Common.Documents;
    using LorsaRa.Common.Serialization;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Windows.Input;

    public class RecentFile {

        public RecentFile( String filePath ) {
            FilePath = filePath;
        }

        public String FilePath { get; private set; }

        public String DisplayName {
            get { return Path.GetFileName( FilePath ); }
        }
    }

    public interface IUIDocument : IDocument {
        Object Report { get; }
    }

    public class UIDocument : IUIDocument {

        private bool _isChanged;

        /// <summary>
        /// The document turns changed whenever its data raises PropertyChanged.
        /// </summary>
        public UIDocument( Object data, String filePath ) {
            Data = data;
            FilePath = filePath;
            ( data as INotifyPropertyChanged ).PropertyChanged += ( sender, e ) => IsChanged = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Object Data { get; private set; }

        public String FilePath { get; private set; }

        /// <summary>
        /// The file's name once saved or opened, else the data type's name.
        /// </summary>
        public String Name {
            get { return FilePath == null ? Data.GetType().Name : Path.GetFileName( FilePath ); }
        }

        public bool IsChanged {
            get { return _isChanged; }
            private set {
                _isChanged = value;
                PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "IsChanged" ) );
            }
        }

        /// <summary>
        /// None: nothing makes reports.
        /// </summary>
        public Object Report {
            get { return null; }
        }

        internal void Save( String filePath ) {
            XmlFile.Save( Data, filePath );
            FilePath = filePath;
            PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "Name" ) );
            IsChanged = false;
        }
    }

    /// <summary>
    /// The documents with their New, Open, Save and Close commands, and the recent files.
    /// </summary>
    public class UIDocuments {

        private const String FileFilter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";

        public static readonly RoutedCommand NewCommand = new RoutedCommand( "New", typeof( UIDocuments ) );
        public static readonly RoutedCommand OpenCommand = new RoutedCommand( "Open", typeof( UIDocuments ) );

        private readonly SettingsDataSource _settingsDataSource;

        public UIDocuments( Documents documents, SettingsDataSource settingsDataSource ) {
            Documents = documents;
            _settingsDataSource = settingsDataSource;
            RecentFiles = new ObservableCollection<RecentFile>( settingsDataSource.Read().Select( path => new RecentFile( path ) ) );

            CommandBindings = new CommandBindingCollection {
                new CommandBinding( NewCommand, ( sender, e ) => Add( new UIDocument( Activator.CreateInstance( (Type)e.Parameter ), null ) ) ),
                new CommandBinding( OpenCommand, ( sender, e ) => Open( e.Parameter as String ) ),
                new CommandBinding( ApplicationCommands.Save, ( sender, e ) => Save(), CanExecuteOnCurrent ),
                new CommandBinding( ApplicationCommands.Close, ( sender, e ) => Close(), CanExecuteOnCurrent )
            };
        }

        public Documents Documents { get; private set; }

        /// <summary>
        /// The file name proposed when a document without a file is saved.
        /// </summary>
        public Func<IDocument, String> GetDocumentFileNameMethod { get; set; }

        /// <summary>
        /// Most recent first, each path once.
        /// </summary>
        public ObservableCollection<RecentFile> RecentFiles { get; private set; }

        public CommandBindingCollection CommandBindings { get; private set; }

        /// <summary>
        /// Opens each path that names a loadable file, skips the others, and makes the last opened
        /// one current.
        /// </summary>
        public void OpenValid( String[] files ) {
            foreach (String file in files) {
                Object data;
                try {
                    data = XmlFile.Load( file );
                }
                catch (Exception) {
                    continue;
                }
                Add( new UIDocument( data, file ) );
                AddRecentFile( file );
            }
        }

        private void Add( UIDocument document ) {
            Documents.Add( document );
            Documents.Current = document;
        }

        /// <summary>
        /// The given path, else the files chosen in an open-file dialog.
        /// </summary>
        private void Open( String file ) {
            if (file != null) {
                OpenValid( new[] { file } );
                return;
            }
            var dialog = new OpenFileDialog { Filter = FileFilter, Multiselect = true };
            if (dialog.ShowDialog() == true) {
                OpenValid( dialog.FileNames );
            }
        }

        /// <summary>
        /// To the document's file, else to one chosen in a save-file dialog.
        /// </summary>
        private void Save() {
            var document = (UIDocument)Documents.Current;
            String file = document.FilePath;
            if (file == null) {
                var dialog = new SaveFileDialog { Filter = FileFilter, DefaultExt = ".xml", FileName = GetDocumentFileNameMethod( document ) };
                if (dialog.ShowDialog() != true) {
                    return;
                }
                file = dialog.FileName;
            }
            document.Save( file );
            AddRecentFile( file );
        }

        private void Close() {
            Documents.Remove( Documents.Current );
            Documents.Current = Documents.LastOrDefault();
        }

        private void CanExecuteOnCurrent( Object sender, CanExecuteRoutedEventArgs e ) {
            e.CanExecute = Documents.Current != null;
        }

        private void AddRecentFile( String file ) {
            foreach (var recentFile in RecentFiles.Where( r => r.FilePath == file ).ToArray()) {
                RecentFiles.Remove( recentFile );
            }
            RecentFiles.Insert( 0, new RecentFile( file ) );
            _settingsDataSource.Write( RecentFiles.Select( r => r.FilePath ) );
        }

        /// <summary>
        /// Keeps the recent paths as one string setting of the given name, saved when written.
        /// </summary>
        public class SettingsDataSource {

            private const char Separator = '|';

            private readonly ApplicationSettingsBase _settings;
            private readonly String _name;

            public SettingsDataSource( Guid id, ApplicationSettingsBase settings, String name ) {
                _settings = settings;
                _name = name;
            }

            public String[] Read() {
                return ( (String)_settings[_name] ?? String.Empty ).Split( new[] { Separator }, StringSplitOptions.RemoveEmptyEntries );
            }

            public void Write( IEnumerable<String> paths ) {
                _settings[_name] = String.Join( Separator.ToString(), paths );
                _settings.Save();
            }
        }
    }
}
