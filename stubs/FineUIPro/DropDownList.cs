/*
 * Stand-in for the FineUIPro web controls (a commercial WebForms library no registry serves): the
 * drop-down list members that the business layer uses. DataBind fills the items from the data
 * source, reading the value, text and group fields by name.
 */
using System.Collections;
using System.Collections.Generic;

namespace FineUIPro
{
    public class ListItem
    {
        public ListItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public string GroupName { get; set; }
    }

    public class DropDownList
    {
        private readonly List<ListItem> items = new List<ListItem>();

        public string DataValueField { get; set; }

        public string DataTextField { get; set; }

        public string DataGroupField { get; set; }

        public object DataSource { get; set; }

        public List<ListItem> Items
        {
            get { return items; }
        }

        public void DataBind()
        {
            items.Clear();
            foreach (object row in (IEnumerable)DataSource)
            {
                ListItem item = new ListItem(Field(row, DataTextField), Field(row, DataValueField));
                item.GroupName = Field(row, DataGroupField);
                items.Add(item);
            }
        }

        private static string Field(object row, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            object value = row.GetType().GetProperty(name).GetValue(row, null);
            return value == null ? null : value.ToString();
        }
    }
}
