/*
 * Metadata that interpolates toward another metadata instance by a float factor; the generic form
 * also returns a typed result.
 */
namespace FluffyUnderware.Curvy
{
	public interface ICurvyInterpolatableMetadata : ICurvyMetadata
	{
		object Value { get; }
		object InterpolateObject(ICurvyMetadata b, float f);
	}

	public interface ICurvyInterpolatableMetadata<U> : ICurvyMetadata, ICurvyInterpolatableMetadata
	{
		U Interpolate(ICurvyMetadata b, float f);
	}
}
