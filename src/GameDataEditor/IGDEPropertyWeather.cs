/*
 * Exposes an integer weather, readable and writable; the interface enforces no range.
 */
namespace GameDataEditor
{
    public interface IGDEPropertyWeather
    {
        int weather{get;set;}
    }
}
