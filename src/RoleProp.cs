    /// <summary>
    /// Plain data record for one role. RoleManager.Parse fills it from the role JSON. IsUnlocked
    /// starts from the saved unlock list and can change when roles unlock at runtime. Rate is the
    /// role's weight in the random draws, so a role with Rate 0 is never picked.
    /// </summary>
    public class RoleProp
    {
        private int id;
        private string name;
        private float price;
        private int priceType;
        private string itemId;
        private bool isUnlocked;
        private int rate;
        public int Rate
        {
            get { return rate; }
            set { rate = value; }
        }
        public bool IsUnlocked
        {
            get { return isUnlocked; }
            set { isUnlocked = value; }
        }
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public float Price
        {
            get { return price; }
            set { price = value; }
        }
        public int PriceType
        {
            get { return priceType; }
            set { priceType = value; }
        }
        public string ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }
    }
