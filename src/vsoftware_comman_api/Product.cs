namespace vsoftware_comman_api
{
    /// <summary>The product's name, the title of every message box.</summary>
    public class Product
    {
        public string pd_title { get; set; }
    }
}
