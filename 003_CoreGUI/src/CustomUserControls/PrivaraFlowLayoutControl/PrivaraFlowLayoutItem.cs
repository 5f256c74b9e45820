/*
 * Plain data holder for one entry in the flow-layout control: identifier, name, description, a
 * normal icon and a neutral icon. It raises no change notifications, so edits made after binding
 * are not pushed to the UI. Equality is by reference.
 */
using System.Windows.Media;

namespace Core.GUI.CustomUserControls.PrivaraFlowLayoutControl
{
    public class PrivaraFlowLayoutItem
    {
        private string _Identifier;
        public string Identifier
        {
            get { return this._Identifier; }
            set
            {
                this._Identifier = value;
            }
        }

        private string _Name;
        /// <summary>
        /// Name is what the control's filters and name-based selection compare against; a null Name
        /// makes the typed filter throw.
        /// </summary>
        public string Name
        {
            get { return this._Name; }
            set
            {
                this._Name = value;
            }
        }

        private string _Description;
        public string Description
        {
            get { return this._Description; }
            set
            {
                this._Description = value;
            }
        }

        private ImageSource _Icon;
        public ImageSource Icon
        {
            get { return this._Icon; }
            set
            {
                this._Icon = value;
            }
        }

        private ImageSource _NeutralIcon;
        public ImageSource NeutralIcon
        {
            get { return this._NeutralIcon; }
            set
            {
                this._NeutralIcon = value;
            }
        }

        /// <summary>
        /// Accepts null for every argument; nothing is validated.
        /// </summary>
        public PrivaraFlowLayoutItem(string identifier, string name, string description, ImageSource icon, ImageSource neutralIcon)
        {
            this.Identifier = identifier;
            this.Name = name;
            this.Description = description;
            this.Icon = icon;
            this.NeutralIcon = neutralIcon;
        }

        public override string ToString()
        {
            // Identifier "7", Name "A", Description "d" gives "Identifier: 7, Name:A, Description:
            // d", with no space after "Name:".
            return string.Format("Identifier: {0}, Name:{1}, Description: {2}", this.Identifier, this.Name, this.Description);
        }
    }
}
