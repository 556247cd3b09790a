// Stand-in for the commercial grid library that src/MainWindow uses, which no registry serves here.
// It holds only the members that src/ calls: one row of cells per item, clicks on cells, row selection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Grids")]

namespace Infragistics.Controls.Grids
{
    public abstract class Column
    {
        public string Key { get; set; }
    }

    /// <summary>Shows the item's property named by Key.</summary>
    public class TextColumn : Column
    {
    }

    /// <summary>Each cell holds its own copy of ItemTemplate's content.</summary>
    public class UnboundColumn : Column
    {
        public DataTemplate ItemTemplate { get; set; }
    }

    public class Row
    {
        private bool isSelected;

        internal Row(StackPanel control)
        {
            this.Control = control;
        }

        /// <summary>The element that holds this row's cells.</summary>
        public StackPanel Control { get; }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }
            set
            {
                this.isSelected = value;
                this.Control.Background = value ? SystemColors.HighlightBrush : null;
            }
        }
    }

    public class Cell
    {
        internal Cell(Row row)
        {
            this.Row = row;
        }

        public Row Row { get; }
    }

    public class CellClickedEventArgs : EventArgs
    {
        internal CellClickedEventArgs(Cell cell)
        {
            this.Cell = cell;
        }

        public Cell Cell { get; }
    }

    /// <summary>
    /// Lists one row per item of ItemsSource, in order, with one cell per column, and follows the
    /// collection's change notifications.
    /// </summary>
    public class XamGrid : ContentControl
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
            "ItemsSource", typeof(IEnumerable), typeof(XamGrid),
            new PropertyMetadata(null, (d, e) => ((XamGrid)d).OnItemsSourceChanged(e)));

        private readonly StackPanel panel = new StackPanel();

        public XamGrid()
        {
            this.Columns = new List<Column>();
            this.Rows = new List<Row>();
            this.Content = new ScrollViewer() { Content = this.panel };
        }

        public event EventHandler<CellClickedEventArgs> CellClicked;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>Accepted as set; columns always come from Columns.</summary>
        public bool AutoGenerateColumns { get; set; }

        public List<Column> Columns { get; }

        public IList<Row> Rows { get; }

        private void OnItemsSourceChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)e.OldValue).CollectionChanged -= this.OnCollectionChanged;
            }
            if (e.NewValue is INotifyCollectionChanged)
            {
                ((INotifyCollectionChanged)e.NewValue).CollectionChanged += this.OnCollectionChanged;
            }
            this.Refresh();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    this.InsertRow(e.NewStartingIndex + i, e.NewItems[i]);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                for (int i = 0; i < e.OldItems.Count; i++)
                {
                    this.Rows.RemoveAt(e.OldStartingIndex);
                    this.panel.Children.RemoveAt(e.OldStartingIndex);
                }
            }
            else
            {
                this.Refresh();
            }
        }

        private void Refresh()
        {
            this.Rows.Clear();
            this.panel.Children.Clear();
            if (this.ItemsSource != null)
            {
                foreach (object item in this.ItemsSource)
                {
                    this.InsertRow(this.Rows.Count, item);
                }
            }
        }

        private void InsertRow(int index, object item)
        {
            Row row = new Row(new StackPanel() { Orientation = Orientation.Horizontal, DataContext = item });
            // Columns is read only while a row is built, so a column added after ItemsSource is
            // set shows only in rows built later; the real grid puts it on every row.
            foreach (Column column in this.Columns)
            {
                UnboundColumn unbound = column as UnboundColumn;
                Border cell = new Border() { Background = Brushes.Transparent, Padding = new Thickness(4, 2, 4, 2), Width = 80 };
                if (unbound != null)
                {
                    cell.Child = unbound.ItemTemplate.LoadContent() as UIElement;
                }
                else
                {
                    TextBlock text = new TextBlock();
                    text.SetBinding(TextBlock.TextProperty, new Binding(column.Key));
                    cell.Child = text;
                }
                cell.MouseLeftButtonDown += (sender, e) => this.OnCellClicked(row);
                row.Control.Children.Add(cell);
            }
            this.Rows.Insert(index, row);
            this.panel.Children.Insert(index, row.Control);
        }

        private void OnCellClicked(Row row)
        {
            if (this.CellClicked != null)
            {
                this.CellClicked(this, new CellClickedEventArgs(new Cell(row)));
            }
        }
    }
}

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>The first element below element whose Name is name, or null.</summary>
        public static FrameworkElement GetDescendantFromName(DependencyObject element, string name)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                FrameworkElement found = child is FrameworkElement && ((FrameworkElement)child).Name == name
                    ? (FrameworkElement)child
                    : GetDescendantFromName(child, name);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
