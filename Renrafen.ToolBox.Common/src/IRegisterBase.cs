/*
 * Lets an implementer add its own registrations to an Autofac ContainerBuilder that the caller
 * passes in.
 */
using Autofac;
using Autofac.Builder;

namespace Renrafen.ToolBox.Common
{
    public interface IRegisterBase
    {
        void AddRegister(ContainerBuilder builder);
    }
}
