/*
 * An empty AbpModule with no dependencies or service configuration.
 */
using Volo.Abp.Modularity;

namespace FENTEVIO.BaseModule;

public class BaseModuleDomainModule : AbpModule;
