/*
 * Exposes a string viewPath that implementers must let callers get and set.
 */
namespace GameDataEditor
{
    public interface IGDEPropertyViewPath
    {
        string viewPath{get;set;}
    }
}
