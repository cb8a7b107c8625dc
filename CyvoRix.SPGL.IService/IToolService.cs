/*
 * Declares one entry point that starts refreshing base data.
 */
namespace CyvoRix.SPGL.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
    }
}
