/*
 * Exposes an integer waveCount, readable and writable; the interface enforces no range.
 */
namespace GameDataEditor
{
    public interface IGDEPropertyWaveCount
    {
        int waveCount{get;set;}
    }
}
