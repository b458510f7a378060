/*
 * A two-value enum that chooses between individual and grouped cloning.
 */
namespace FluffyUnderware.Curvy.Legacy
{
	public enum SplinePathCloneBuilderMode
	{
		CloneIndividual = 0,
		CloneGroup = 1,
	}
}
