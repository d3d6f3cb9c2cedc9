using FENTEVIO.BaseModule;
using FENTEVIO.BaseModule.Identity;
using FENTEVIO.BaseModule.Samples;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Identity;
using Xunit;

public class ModuleTests
{
    private readonly IServiceProvider _app = AbpApplicationFactory.Create<BaseModuleApplicationModule>();

    private T Get<T>() => _app.GetRequiredService<T>();

    [Fact]
    public async Task Sample()
    {
        Assert.IsType<MudIdentityUserAppService>(Get<IIdentityUserAppService>());
        Assert.Equal(42, (await Get<ISampleAppService>().GetAsync()).Value);
    }
}
