namespace Vektor201
{
    public class ItemForMenu
    {
        public string NameItem { get; set; }
        public EnTypeItemsMenu ValueItem { get; set; }
        public System.Drawing.Image ImageItem { get; set; }
        public bool Enabled { get; set; }
    }

    public class MyBool
    {
        public bool flag { get; set; }
    }
}
