/*
 * Exposes a string usd that implementers must let callers read and write.
 */
namespace GameDataEditor
{
    public interface IGDEPropertyUsd
    {
        string usd{get;set;}
    }
}
