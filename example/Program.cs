using System.Windows.Forms;
using miveVan;

namespace Example
{
    /// <summary>
    /// The host's part: sets the product and licence on the review dialog and shows it.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            Product product = new Product();
            product.pd_title = "Example Mail Converter";
            Lisense licence = new Lisense();
            licence.serial_no = "EXAMPLE-0001";

            ReviewForm form = new ReviewForm();
            form.pd = product;
            form.lc = licence;
            Application.Run(form);
        }
    }
}
