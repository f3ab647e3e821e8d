// Stand-in for ObjectListView (namespace BrightIdeasSoftware), which no registry here serves: a
// ListView that shows row objects through the columns' AspectName members and binds each row's
// check box to the CheckedAspectName member. Only the members that the split dialog uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public Rectangle? CellPadding { get; set; }
        /// <summary>
        /// Only stored in this stub; in ObjectListView a column with this set widens to take the
        /// list's free width.
        /// </summary>
        public bool FillsFreeSpace { get; set; }
        public Color HeaderForeColor { get; set; }
        public bool Groupable { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        public object RowObject { get; private set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { Submenu }

        readonly List<object> objects = new List<object>();

        public ObjectListView()
        {
            AllColumns = new List<OLVColumn>();
        }

        public List<OLVColumn> AllColumns { get; private set; }
        public string CheckedAspectName { get; set; }
        public bool HeaderWordWrap { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }
        /// <summary>
        /// Only stored in this stub; ObjectListView uses it as the height of every row.
        /// </summary>
        public int RowHeight { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        /// <summary>Kept as a setting only: the rows are ordinary items.</summary>
        public new bool VirtualMode { get; set; }

        public IEnumerable Objects
        {
            get { return objects.ToArray(); }
        }

        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0] as OLVListItem : null; }
            set
            {
                SelectedItems.Clear();
                if (value != null)
                {
                    value.Selected = true;
                    value.Focused = true;
                }
            }
        }

        public object SelectedObject
        {
            get { return SelectedItem == null ? null : SelectedItem.RowObject; }
        }

        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
        {
            return new ArrayList(collection.Cast<object>().ToList());
        }

        public void AddObjects(ICollection modelObjects)
        {
            foreach (object o in modelObjects)
            {
                AddObject(o);
            }
        }

        public void AddObject(object modelObject)
        {
            objects.Add(modelObject);
            OLVListItem item = new OLVListItem(modelObject);
            Fill(item);
            Items.Add(item);
        }

        /// <summary>Reads the row's texts and check state again from its object.</summary>
        public void RefreshObject(object modelObject)
        {
            OLVListItem item = ItemOf(modelObject);
            if (item != null)
            {
                Fill(item);
            }
        }

        public void UncheckObjects(IEnumerable modelObjects)
        {
            foreach (object o in modelObjects)
            {
                OLVListItem item = ItemOf(o);
                if (item != null && item.Checked)
                {
                    item.Checked = false;
                }
            }
        }

        public int GetItemCount()
        {
            return Items.Count;
        }

        OLVListItem ItemOf(object modelObject)
        {
            return Items.Cast<OLVListItem>().FirstOrDefault(i => i.RowObject == modelObject);
        }

        void Fill(OLVListItem item)
        {
            string[] texts = Columns.Cast<ColumnHeader>().Select(c => Convert.ToString(Aspect(item.RowObject, (c as OLVColumn)?.AspectName))).ToArray();
            item.Text = texts.Length > 0 ? texts[0] : "";
            while (item.SubItems.Count < texts.Length)
            {
                item.SubItems.Add("");
            }
            for (int i = 1; i < texts.Length; i++)
            {
                item.SubItems[i].Text = texts[i];
            }
            if (!string.IsNullOrEmpty(CheckedAspectName))
            {
                bool check = Convert.ToBoolean(Aspect(item.RowObject, CheckedAspectName));
                if (item.Checked != check)
                {
                    item.Checked = check;
                }
            }
        }

        static MemberInfo Member(object row, string name)
        {
            return row.GetType().GetMember(name, BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m is PropertyInfo || m is FieldInfo);
        }

        static object Aspect(object row, string name)
        {
            MemberInfo member = string.IsNullOrEmpty(name) ? null : Member(row, name);
            return member is PropertyInfo ? ((PropertyInfo)member).GetValue(row, null) : member is FieldInfo ? ((FieldInfo)member).GetValue(row) : null;
        }

        /// <summary>Writes the row's new check state back to its CheckedAspectName member.</summary>
        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            OLVListItem item = e.Item as OLVListItem;
            MemberInfo member = item == null || string.IsNullOrEmpty(CheckedAspectName) ? null : Member(item.RowObject, CheckedAspectName);
            if (member is PropertyInfo)
            {
                ((PropertyInfo)member).SetValue(item.RowObject, item.Checked, null);
            }
            else if (member is FieldInfo)
            {
                ((FieldInfo)member).SetValue(item.RowObject, item.Checked);
            }
            base.OnItemChecked(e);
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }

    /// <summary>
    /// Adds nothing in this stub, so its rows are ordinary items; in ObjectListView the fast
    /// variant is a virtual list.
    /// </summary>
    public class FastObjectListView : ObjectListView
    {
    }
}
