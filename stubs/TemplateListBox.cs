// Stand-in for WindowsControlLibrary7 (TemplateListBox, TemplateItem), an outside control library
// that is not to be had. Only the members that src/ calls exist. The list shows, over each row of
// its DataSource, an instance of the TemplateItem subclass named by TemplateItemName, and raises
// that instance's CustomDataInitialization with the row's index whenever the list is refreshed.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsControlLibrary7
{
    public class CustomDataInitializationEventArgs : EventArgs
    {
        int _index;

        public CustomDataInitializationEventArgs(int index)
        {
            _index = index;
        }

        public int ListItemIndex
        {
            get { return _index; }
        }
    }

    public class TemplateItem : UserControl
    {
        public delegate void CustomDataInitializationEventHandler(CustomDataInitializationEventArgs e);

        public event CustomDataInitializationEventHandler CustomDataInitialization;

        public int HeadingHeight = 23;

        int _index;
        TemplateListBox _parent;

        public TemplateListBox TemplateListBoxParent
        {
            get { return _parent; }
        }

        internal void Initialize(TemplateListBox parent, int index)
        {
            _parent = parent;
            _index = index;
            if (CustomDataInitialization != null)
                CustomDataInitialization(new CustomDataInitializationEventArgs(index));
        }

        /// <summary>
        /// A click on the row, or on a child that is not a button, selects the row.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (!(e.Control is ButtonBase))
                e.Control.MouseDown += delegate { SelectRow(); };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            SelectRow();
        }

        void SelectRow()
        {
            if (_parent != null)
                _parent.SelectedIndex = _index;
        }
    }

    public class TemplateListBox : ListBox
    {
        public enum BindingModeType { SelectedIndexChanged }

        public BindingModeType BindingMode;
        public bool ItemExpandable;
        public bool ItemExpanded;
        public ToolTip TooltipCtrl;

        string _templateItemName;
        Type _templateType;
        object _dataSource;
        IBindingList _boundList;
        System.Collections.Generic.List<TemplateItem> _items = new System.Collections.Generic.List<TemplateItem>();

        public string TemplateItemName
        {
            get { return _templateItemName; }
            set { _templateItemName = value; _templateType = null; }
        }

        /// <summary>
        /// The rows shown. The list keeps one item per row and its own selection, which only a
        /// click or SelectedIndex changes.
        /// </summary>
        public new object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_boundList != null)
                    _boundList.ListChanged -= BoundList_ListChanged;
                _dataSource = value;
                _boundList = value as IBindingList;
                if (_boundList != null)
                    _boundList.ListChanged += BoundList_ListChanged;
                UpdateRows();
            }
        }

        void BoundList_ListChanged(object sender, ListChangedEventArgs e)
        {
            UpdateRows();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            UpdateRows();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = ItemHeight;
            base.OnMeasureItem(e);
        }

        public override void Refresh()
        {
            UpdateRows();
            base.Refresh();
        }

        /// <summary>
        /// Makes one template instance per row of the data source, placed over the row, and
        /// initialises each with its row index.
        /// </summary>
        void UpdateRows()
        {
            IList list = _dataSource as IList;
            int count = list == null ? 0 : list.Count;
            while (Items.Count > count)
                Items.RemoveAt(Items.Count - 1);
            while (Items.Count < count)
                Items.Add(Items.Count);
            Type type = FindTemplateType();
            if (type == null)
                return;
            SuspendLayout();
            for (int i = _items.Count - 1; i >= 0; i--)
            {
                if (i >= count || _items[i].GetType() != type)
                {
                    Controls.Remove(_items[i]);
                    _items[i].Dispose();
                    _items.RemoveAt(i);
                }
            }
            for (int i = 0; i < count; i++)
            {
                if (i >= _items.Count)
                {
                    TemplateItem added = (TemplateItem)Activator.CreateInstance(type);
                    ItemHeight = added.HeadingHeight;
                    _items.Add(added);
                    Controls.Add(added);
                }
                TemplateItem item = _items[i];
                item.SetBounds(0, (i - TopIndex) * ItemHeight, ClientSize.Width, ItemHeight);
                item.BackColor = i == SelectedIndex ? SystemColors.Highlight : SystemColors.Window;
                item.ForeColor = i == SelectedIndex ? SystemColors.HighlightText : SystemColors.WindowText;
                item.Initialize(this, i);
            }
            ResumeLayout();
        }

        Type FindTemplateType()
        {
            if (_templateType != null || string.IsNullOrEmpty(_templateItemName))
                return _templateType;
            foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = a.GetTypes();
                }
                catch (System.Reflection.ReflectionTypeLoadException)
                {
                    continue;
                }
                foreach (Type t in types)
                {
                    if (t.Name == _templateItemName && t.IsSubclassOf(typeof(TemplateItem)))
                        return _templateType = t;
                }
            }
            return null;
        }
    }
}
