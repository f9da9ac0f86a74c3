using System;
using Janus.Windows.GridEX;
using ZalmeLin.Framework;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.ReportManagement
{
	public class ReportTemplate : ZalmeLin.ReportManagement.DocumentTemplate
	{
		//Property to determine which page number we are on
		/// <summary>
		/// Property to determine which page number we are on.
		/// </summary>
		private int pageNumber;

		//Property to determine how many total pages are there
		/// <summary>
		/// Property to determine how many total pages are there
		/// </summary>
		private int allPagesCount;

		private bool headerAndFooterCreated;

		public ReportTemplate()
		{
		}

		public override GridEXPrintDocument GridEXPrintDocument
		{
			get
			{
				if (!headerAndFooterCreated)
				{
					CreateReportHeader();
					CreateReportFooter();
					headerAndFooterCreated = true;
				}
				return base.GridEXPrintDocument;
			}
		}

		protected virtual void CreateReportHeader()
		{
			string website = ResourceMgr.GetRS(GetType(), "website");
			string date = ResourceMgr.GetRS(GetType(), "date");
			string time = ResourceMgr.GetRS(GetType(), "time");
			
			string domain = LicenseUtils.GetLicense().Domain;
			string text = string.Format("{0} {1}{2}", website, domain, "\n\n");
			
			DocumentString headerLeft = new DocumentString(text, TextAlignment.Left);
			this.Header.Add(headerLeft);

			DateTime dateTime = DateTime.Now;
			text = string.Format("{0}  {1}     {2}  {3} {4}", date, dateTime.ToShortDateString(), time, dateTime.ToLongTimeString(), "\n\n");
			Header.Add(new DocumentString(text, TextAlignment.Right));
		}

		protected virtual void CreateReportFooter()
		{
		}

		//Returns the page number being created.
		/// <summary>
		/// Returns the page number being created.
		/// </summary>
		public int PageNumber
		{
			get
			{
				return pageNumber;
			}
			set
			{
				pageNumber = value;
			}
		}

		//Returns total page count for report.
		/// <summary>
		/// Returns total page count for report.
		/// </summary>
		public int AllPagesCount
		{
			get
			{
				return allPagesCount;
			}
			set
			{
				allPagesCount = value;
			}
		}
	}
}
