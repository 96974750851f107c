/*
 * A templated control that holds one project in a dependency property and routes its changes to a
 * virtual hook that subclasses can override.
 */
namespace LorsaRa.DesignCenter.Project {
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic
    /// </summary>
    /// 
    public class ProjectEditor : Control {

        // Properties

        public static DependencyProperty ProjectProperty = DependencyProperty.Register(
                "Project", typeof( IProject ), typeof( ProjectEditor ),
                new FrameworkPropertyMetadata( OnProjectChanged )
            );

        #region Constructors

        /// <summary>
        /// Points the default style key at this type, so the control's look comes from a theme
        /// style keyed to ProjectEditor.
        /// </summary>
        static ProjectEditor() {
            // Override DefaultStyleKeyProperty
            DefaultStyleKeyProperty.OverrideMetadata( typeof( ProjectEditor ), new FrameworkPropertyMetadata( typeof( ProjectEditor ) ) );
        }

        #endregion

        #region Methods

        // Properties

        public IProject Project {
            // Backed by ProjectProperty, so bindings, styles and the change callback all see the
            // same value.
            get { return (IProject)GetValue( ProjectProperty ); }
            set { SetValue( ProjectProperty, value ); }
        }



        // Handle ProjectChanged
        protected virtual void OnProjectChanged( DependencyPropertyChangedEventArgs e ) {
        }

        /// <summary>
        /// The static callback is registered only on ProjectEditor, so d is one. It forwards to the
        /// virtual instance overload, which is empty here.
        /// </summary>
        private static void OnProjectChanged( DependencyObject d, DependencyPropertyChangedEventArgs e ) {
            ( d as ProjectEditor ).OnProjectChanged( e );
        }

        #endregion

    }
}
