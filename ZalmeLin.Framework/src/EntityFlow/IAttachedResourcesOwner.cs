/*
 * Declares an owner, identified by an id, that releases unused attached resources.
 */
namespace ZalmeLin.Framework.EntityFlow{
	public interface IAttachedResourcesOwner{
		void ReleaseUnusedAttachedResources();
		string AttachedResourcesOwnerId { get; }
	}
}
