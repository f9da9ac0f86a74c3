/*
 * Declares a service initialized with the features object that owns it.
 */
namespace ZalmeLin.Framework.Features {
	public interface IFeatureService{
		void Initialize(IFeatures featuresOwner);
	}
}
