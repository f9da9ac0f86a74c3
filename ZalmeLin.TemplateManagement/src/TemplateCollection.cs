/*
 * Holds template descriptors in an entity list and offers lookups by index and by name, a
 * default-template choice, filtered copies of valid or compatible templates, and a thumbnail image
 * list. Name lookups use a case-sensitive exact match on TemplateName and return the first hit;
 * the indexers throw where FindTemplate returns null.
 */
using System;
using System.Windows.Forms;

using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.Files;
using ZalmeLin.Framework.EntityFlow;
using NLog;

namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// Contains a list of TemplateDescriptors.
	/// </summary>
	public class TemplateCollection : ListEntityObject, IDisposable
	{
		private static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof (TemplateCollection));

		public static readonly string DefaultTemplateName = "Default Template";

		public TemplateCollection ValidTemplates
		{
			get
			{
				// A new collection is built on every read: descriptors that are not file
				// descriptors are always kept, and file descriptors only when their State is
				// IsValid.
				TemplateCollection validTemplates = new TemplateCollection();
				foreach(ITemplateDescriptor descriptor in this)
				{
					if(	!(descriptor is ITemplateFileDescriptor) || 
						 (descriptor is ITemplateFileDescriptor && 
						 ((ITemplateFileDescriptor)descriptor).State == EnumTemplateFileDescriptorState.IsValid))
					{
						validTemplates.Add(descriptor);
					}
				}
			
				return validTemplates;
			}
		}
		private string applicationVersion = string.Empty;

		public string ApplicationVersion
		{
			get { return applicationVersion;}
			set { applicationVersion = value; }
		
		}

		public TemplateCollection()
			: base(typeof(ITemplateDescriptor), true)
		{
		}

		#region Finder methods

		public ITemplateDescriptor this[int index]
		{
			get 
			{ 
				// Throws ArgumentException when InternalGetItem yields null for the index.
				ITemplateDescriptor item = (ITemplateDescriptor)InternalGetItem(index);
                
				if (item == null) 
				{ 
					throw new ArgumentException("Template not found \"" + index + "\"");
				}
                
				return item;
			}
		}

		public ITemplateDescriptor this[string name]
		{
			get 
			{ 
				ITemplateDescriptor template = FindTemplate(name);

				if (template == null) 
				{
					throw new System.IndexOutOfRangeException("Template with name \"" + name + "\" not found.");
				}
				
				return template; 
			}
		}

		public ITemplateDescriptor Default
		{
			get 
			{
				ITemplateDescriptor template = null;
				
				// An empty collection yields null; otherwise the entry named DefaultTemplateName
				// is preferred, then the first entry, and any exception is logged and null
				// returned.
				if (Count != 0) 
				{ 
					try 
					{ 
						template = FindTemplate(TemplateCollection.DefaultTemplateName); 
						if (template == null) 
						{ 
							template = this[0];
						}
					} 
					catch (Exception e) 
					{ 
						Logger.WarnException("Default Template not found. Default Template Name \"" + TemplateCollection.DefaultTemplateName + "\".", e);
					}
				}
				
				return template; 
			}
		}

		#endregion

		#region assorted tools properties

		/// <summary>
		/// Create an image list containing all thumbnails.
		/// </summary>
		public ImageList Thumbnails
		{
			get 
			{
				// A new ImageList on every read, filled in collection order so image indices match
				// item indices; every preview is stored scaled to 64 by 64 pixels in 32-bit
				// colour.
				ImageList result = new ImageList();
				result.ColorDepth = ColorDepth.Depth32Bit;
				result.ImageSize  = new System.Drawing.Size(64, 64);

				foreach (ITemplateDescriptor td in this) 
				{
					result.Images.Add(td.Preview);
				}
				
				return result; 
			}
		}

		#endregion

		#region operations

		public ITemplateDescriptor FindTemplate(string name)
		{
			// Uses string.Equals on the given name: case-sensitive, first match wins, null when
			// absent.
			foreach (ITemplateDescriptor descriptor in this)
			{
				if (name.Equals(descriptor.TemplateName))
				{
					return descriptor;
				}
			}

			return null;
		}

		/// <summary>
		/// Same search as the instance method, run over any collection passed in.
		/// </summary>
		public static ITemplateDescriptor FindTemplate(TemplateCollection templates, string name)
		{
			foreach (ITemplateDescriptor descriptor in templates)
			{
				if (name.Equals(descriptor.TemplateName))
				{
					return descriptor;
				}
			}
			
			return null;
		}

		public int Add(ITemplateDescriptor TemplateDescriptor)
		{
			return InternalAdd(TemplateDescriptor);
		}
		
		public void Remove(ITemplateDescriptor TemplateDescriptor)
		{
			InternalRemove(TemplateDescriptor);
		}

		public int IndexOf(ITemplateDescriptor TemplateDescriptor)
		{
			return InternalIndexOf(TemplateDescriptor);
		}

		/// <summary>
		/// Gets a list of templates that are compatible with the Template.
		/// </summary>
		public TemplateCollection GetCompatibleTemplates(ITemplate template)
		{
			// Each descriptor, the template itself included if present, is kept when
			// template.CompatibleWith accepts it; the result is a new collection in the original
			// order.
			TemplateCollection result = new TemplateCollection();
			foreach (ITemplateDescriptor descriptor in this)
			{
				if (template.CompatibleWith(descriptor)) 
				{ 
					result.Add(descriptor); 
				}
			}
			
			return result;
		}

		public TemplateCollection GetCompatibleTemplates(ITemplateDescriptor TemplateDescriptor)
		{
			TemplateCollection result = new TemplateCollection();
			foreach (ITemplateDescriptor descriptor in this)
			{
				if (TemplateDescriptor.CompatibleWith(descriptor)) 
				{ 
					result.Add(descriptor); 
				}
			}
            
			return result;
		}

		public bool Exists(string templateName)
		{
			if (FindTemplate(templateName) == null)
			{
				return false;
			}

			return true;
		}
		#endregion
        #region IDisposable Members

        public virtual void Dispose()
        {
        }
        #endregion
    }
}
