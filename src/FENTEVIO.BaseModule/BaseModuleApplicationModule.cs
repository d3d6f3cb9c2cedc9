/*
 * Declares the module's dependencies on the identity, account, dynamic-menu, DDD and AutoMapper
 * application modules. It also registers AutoMapper as the object mapper, together with every
 * profile in this assembly.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Account;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Identity;
using Volo.Abp.Modularity;
using EasyAbp.Abp.DynamicMenu;

namespace FENTEVIO.BaseModule;

[DependsOn(
    typeof(BaseModuleDomainModule),
    typeof(AbpAccountApplicationModule),
    typeof(AbpIdentityApplicationModule),
    typeof(BaseModuleApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule)
)]
[DependsOn(typeof(AbpDynamicMenuApplicationModule))]
public class BaseModuleApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<BaseModuleApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validation on, a profile that leaves destination members unmapped is reported
            // as a configuration error and does not fail silently at mapping time.
            options.AddMaps<BaseModuleApplicationModule>(validate: true);
        });
    }
}
