/*
 * Adds a title with the category name to the report header and a product count line to the footer,
 * after the template's own content.
 */
using ZalmeLin.Framework;

namespace ZalmeLin.ReportManagement
{
    public class ProductReportDocument : ReportTemplate
    {
        private int totalProduct = 0;
        
        private string categoryName;

        public ProductReportDocument()
        {
            
        }

        protected override void CreateReportHeader()
        {
            base.CreateReportHeader();

            // A null CategoryName concatenates as empty, leaving only the title.
            string title = ResourceMgr.GetRS(GetType(), "product_report_title") + CategoryName;
            Header.Add(new DocumentString(title, TextAlignment.Left));
            // A separate newline string closes the header block.
            Header.Add(new DocumentString("\n", TextAlignment.Right));    
        }

        protected override void CreateReportFooter()
        {
            base.CreateReportFooter();
            string title = ResourceMgr.GetRS(GetType(), "low_stock_footer");
            // TotalProduct is read here, so it must be set before the footer is built.
            Footer.Add(new DocumentString(title + " " + totalProduct.ToString(), TextAlignment.Left));       
        }


        public int TotalProduct
        {
            get { return totalProduct; }
            set { totalProduct = value; }
        }

        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }
    }

   
}
