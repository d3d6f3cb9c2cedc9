/*
 * Base class for this module's application services. It points localization at BaseModuleResource
 * and object mapping at this module's AutoMapper configuration.
 */
using FENTEVIO.BaseModule.Localization;
using Volo.Abp.Application.Services;

namespace FENTEVIO.BaseModule;

/* Inherit your application services from this class.
 */
public abstract class BaseModuleAppService : ApplicationService
{
    protected BaseModuleAppService()
    {
        LocalizationResource = typeof(BaseModuleResource);
        ObjectMapperContext = typeof(BaseModuleApplicationModule);
    }
}
