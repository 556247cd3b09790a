/*
 * Fills a grid with sample people and keeps row selection in step with a check box inside each
 * row. Pressing a box flips it, and its Checked or Unchecked handler selects or deselects the row
 * holding it, found by searching each row's visual tree for the element named checkBox1. Clicking
 * a cell clears every row's box and then checks the clicked row's box, so through those same
 * handlers only that row stays selected. Person raises PropertyChanged from each setter so bound
 * cells refresh when a value changes.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infragistics.Controls.Grids;

namespace XamGridCheckBoxSelector
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Items the grid shows through DataContext; being an ObservableCollection, later adds or
        /// removes reach the grid without rebinding.
        /// </summary>
        public ObservableCollection<Person> coll { get; set; }
        
        public MainWindow()
        {
            this.InitializeComponent();

            this.coll = new ObservableCollection<Person>();

            // Nine entries share Id 1 and LastName Doe, and their Age stays at the default 0
            // because it is never set.
            this.coll.Add(new Person(){Id=1, LastName="Doe"});
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 1, LastName = "Doe" });
            this.coll.Add(new Person() { Id = 2, LastName = "Doe", Age = 34.5555 });
            this.coll.Add(new Person() { Id = 3, LastName = "Doe", Age = 56 });
            this.coll.Add(new Person() { Id = 4, LastName = "Smith", Age = 23 });

            this.DataContext = this.coll;
        }
        /// <summary>
        /// Flips the box on press so the click state toggles here; the press is marked handled so
        /// that the CheckBox's own click handling does not toggle it again on release.
        /// </summary>
        private void CheckBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            // IsChecked is a nullable bool, so true becomes false, false becomes true, and a null
            // (indeterminate) state stays null.
            cb.IsChecked = !cb.IsChecked;
            e.Handled = true;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.SelectRowOf(sender as CheckBox, true);
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            this.SelectRowOf(sender as CheckBox, false);
        }

        /// <summary>
        /// Selects or deselects the row that holds the given check box.
        /// </summary>
        private void SelectRowOf(CheckBox checkBox, bool isSelected)
        {
            foreach (Row row in xamGrid1.Rows)
            {
                // Compares by reference, so only the row whose own checkBox1 instance raised the
                // event matches, even though every row carries an element with that name.
                if (Infragistics.Windows.Utilities.GetDescendantFromName(row.Control, "checkBox1") == checkBox)
                {
                    row.IsSelected = isSelected;
                }
            }
        }

        private void xamGrid1_CellClicked(object sender, CellClickedEventArgs e)
        {
            // Clearing every box first raises Unchecked for boxes that were checked, deselecting
            // their rows before the clicked row is selected below.
            foreach (Row row in xamGrid1.Rows)
            {
                // Fetch check box
                CheckBox checkBoxOfRow = Infragistics.Windows.Utilities.GetDescendantFromName(row.Control, "checkBox1") as CheckBox;
                // GetDescendantFromName returns null when a row holds no element named checkBox1;
                // such a row has no box to clear.
                if (checkBoxOfRow != null)
                {
                    checkBoxOfRow.IsChecked = false;
                }
            }
            
            // Check only the checkbox of the row where it was clicked
            CheckBox checkBox = Infragistics.Windows.Utilities.GetDescendantFromName(e.Cell.Row.Control, "checkBox1") as CheckBox;
            // If the clicked row's box was already checked, the loop above cleared it, so this
            // sets it back and raises Checked again.
            checkBox.IsChecked = true;
        }
    }

    public class Person : INotifyPropertyChanged
    {
        private int id;
        private double age;
        private string lastName;

        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
                // Raised on every set, even when the new value equals the old one.
                NotifyPropertyChanged("Id");
            }
        }
        public double Age
        {
            get
            {
                return this.age;
            }
            set
            {
                this.age = value;
                NotifyPropertyChanged("Age");
            }
        }
        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
                NotifyPropertyChanged("LastName");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            // The event is null while nothing has subscribed, so it is raised only when a handler
            // exists.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
