/*
 * Attaches an aggregated entity object to its owner by setting the owner as the parent in its
 * operation properties.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.Relations
{
	public class RelationUtils
	{
		public RelationUtils()
		{
		}

	
		/// <summary>
		/// Updates context of <c>IEntityObject</c> that is marked 
		/// with <see cref="ParentEntityAttribute"/>
		/// </summary>
		public static void UpdateAggregatedObject(IEntityObject aggregatedObject, IEntityObject owner)
		{
			if (aggregatedObject == null)
			{
				return;
			}

			// Null input is ignored, but an object reporting no parent is rejected with
			// ArgumentException before anything changes.
			if (!aggregatedObject.OperationsProperties.HasParent)
			{
				throw new ArgumentException("Aggregated object must have parent. Use \"" + typeof(ParentEntityAttribute) + "\""); 
			}

			aggregatedObject.OperationsProperties.SetParent(owner);
		}
	}
}
