/*
 * Registers the internal ralreRoApi as the singleton IeSesjaApi, so the container shares one kid
 * cache and one set of settings.
 */
using ralreRo.Rest.Client.Interface;
using Microsoft.Extensions.DependencyInjection;

namespace ralreRo.Rest.Client.ralreRoWebSocketExtensions
{
    public static class ralreRoApiExtensions
    {
        public static void AddeSesjaApi(this IServiceCollection services)
        {
            services.AddSingleton<IeSesjaApi, ralreRoApi>();
        }
    }
}
