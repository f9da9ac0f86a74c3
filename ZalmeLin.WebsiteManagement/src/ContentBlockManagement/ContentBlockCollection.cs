/*
 * Ordered list of content blocks owned by a container. Every block registered into it must share
 * the owner's template. Add and Insert first call the block's own Remove before placing it here.
 * Name helpers check for clashes on normalized names, create names that do not clash, and look
 * blocks up by exact name.
 */
using System;
using System.Collections;

using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.TemplateManagement.Cms;

namespace ZalmeLin.WebsiteManagement.ContentBlockManagement
{
	public class ContentBlockCollection:ListEntityObject, IContentBlockCollection
	{
		public ContentBlockCollection( ContentBlockContainer owner ): base( typeof(ContentBlock), true )
		{
			SetOwner( owner );
		}

		public ContentBlockContainer Owner
		{
			get { return (ContentBlockContainer)GetOwner(); }
		}

		public int Add( IContentBlock block )
		{
			// Called before adding, so the block is removed from its current place before it goes
			// into this list.
			block.Remove();
			return InternalAdd( block );
		}

		/// <summary>
		/// Gives a block with no template the owner's template. It throws ArgumentException when
		/// the block already has a different template, so blocks here never mix templates.
		/// </summary>
		protected override void RegistryItem( object item )
		{
			base.RegistryItem( item );

			IContentBlock innerBlock = (IContentBlock)item;
			if( innerBlock.Template == null )
			{
				innerBlock.Template = Owner.Template;
			}
			else
			{
				if( innerBlock.Template != Owner.Template )
				{
						throw new System.ArgumentException( "Inserted block has another template. Owner template \""
							+ Owner.Template + "\" inserted block template \"" + innerBlock.Template + "\"" );
				}
			}
		}

		public void Remove( IContentBlock block )
		{
			InternalRemove( block );
		}

		public ContentBlock this[ int index ]
		{
			get { return (ContentBlock)InternalGetItem( index ); }
			set { InternalSetItem( index, value ); }
		}

		public void Insert( int index, IContentBlock block )
		{
			block.Remove();
			InternalInsert( index, block );
		}

		public bool HasUnconflictedName( ContentBlock block )
		{
			// Names are compared after NormalizeName, so two names that normalize alike count as a
			// clash.
			string blockName = NamingUtils.NormalizeName( block.Name );

			foreach( ContentBlock aBlock in this )
			{
				// Skips the block itself, so a block already in the list does not clash with its
				// own name.
				if( ReferenceEquals( aBlock, block ) )
					continue;
				if( blockName.Equals( NamingUtils.NormalizeName( aBlock.Name ) ) )
					return false;
			}
			return true;
		}

		public string CreateUnconflictedName( string baseName )
		{
			Hashtable blocks = new Hashtable();

			foreach( ContentBlock block in this )
			{
				// Hashtable.Add throws ArgumentException if two blocks in the list have exactly
				// the same name.
				blocks.Add( block.Name, block );
			}
			return NamingUtils.CreateUnconflictedName( blocks, baseName );
		}

		public ContentBlock FindContentBlock( string name )
		{
			foreach( ContentBlock contentBlockCandidate in this )
			{
				// Exact comparison without NormalizeName. A null name throws
				// NullReferenceException on the first candidate, and on an empty list it returns
				// null.
				if( name.Equals( contentBlockCandidate.Name ) )
					return contentBlockCandidate;
			}
			return null;
		}

		public ContentBlock this[ string name ]
		{
			get
			{
				ContentBlock foundBlock = FindContentBlock( name );
				// Unlike FindContentBlock, this indexer throws rather than returning null for a
				// missing name.
				if( foundBlock == null )
					throw new IndexOutOfRangeException( "Content block with name \"" + name + "\" in \"" + this + "\"." );

				return foundBlock;
			}
		}

		public int IndexOf( IContentBlock contentBlock )
		{
			return InternalIndexOf( contentBlock );
		}
	}
}
