/*
 * Declares one operation that starts updating base data.
 */
namespace CyvoRix.DDSSJ.IService
{
    public interface IToolService
    {
        void StartUpdateBaseData();
    }
}
