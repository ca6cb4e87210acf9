/*
 * Builds a menu bar from a definition string: backslashes split top-level menus, semicolons split
 * a menu title from its items, and an item of exactly "|" becomes a separator. Each title and item
 * raises ValueChanged with its own text when clicked, while the bar itself holds no value.
 */
using System;
using OBVATO.Classes;
using System.Windows.Forms;

namespace OBVATO.Rgi
{
    internal class RgiMenuStrip : MenuStrip, IRgiComponent
    {
        public RgiMenuStrip(string menuItems)
        {
            this.Renderer = new cTsRenderer();
            // For example, "File;Open;|;Exit\Info" gives a File menu holding Open, a separator and
            // Exit, plus an Info menu with no items.
            var TopItems = menuItems.Split('\\');
            foreach (var item in TopItems)
            {
                var TopItem = item.Split(';');
                ToolStripMenuItem mainItem = new ToolStripMenuItem(TopItem[0]);
                mainItem.Click += new EventHandler(menuTop_Click);
                mainItem.DropDown.Width = 200;
                for (int i = 1; i < TopItem.Length; i++)
                {
                    if (TopItem[i] == "|")
                    {
                        mainItem.DropDownItems.Add(new ToolStripSeparator());
                    }
                    else
                    {
                        ToolStripMenuItem tmpItem = new ToolStripMenuItem(TopItem[i]);
                        tmpItem.Click += new EventHandler(menuTop_Click);
                        mainItem.DropDownItems.Add(tmpItem);
                    }
                }
                Items.Add(mainItem);
            }
            _uid = Guid.NewGuid();
        }

        private void menuTop_Click(object sender, EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(this, (sender as ToolStripMenuItem).Text);
        }

        public event RgiValueUpdated ValueChanged;

        /// <summary>
        /// Writes are ignored and reads give null, so a value lookup for this component yields
        /// null.
        /// </summary>
        public object Value { get { return null; } set { } }

        private Guid _uid;
        public Guid UID
        {
            get
            {
                return _uid;
            }
        }

        public string Title { get { return "MenuStrip"; } }
    }
}
