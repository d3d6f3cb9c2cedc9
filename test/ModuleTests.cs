/*
 * Builds the application for each test-class instance, which xUnit creates anew per test, so
 * CurrentUser and user storage start empty; one test checks the sample value, the other a new
 * user's profile.
 */
using FENTEVIO.BaseModule;
using FENTEVIO.BaseModule.Account;
using FENTEVIO.BaseModule.Identity;
using FENTEVIO.BaseModule.Samples;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Identity;
using Volo.Abp.Users;
using Xunit;

public class ModuleTests
{
    private readonly IServiceProvider _app = AbpApplicationFactory.Create<BaseModuleApplicationModule>();

    private T Get<T>() => _app.GetRequiredService<T>();

    [Fact]
    public async Task Sample() => Assert.Equal(42, (await Get<ISampleAppService>().GetAsync()).Value);

    [Fact]
    public async Task CreatedUserSeesOwnProfile()
    {
        var users = Get<IIdentityUserAppService>();
        // Checks that the container resolves MudIdentityUserAppService for this interface, not
        // another implementation.
        Assert.IsType<MudIdentityUserAppService>(users);
        Get<CurrentUser>().Id = (await users.CreateAsync(new("ann", "pw", ["admin"]))).Id;
        var profile = await Get<IMudProfileAppService>().GetAsync();
        Assert.Equal(("ann", true, "Active", "admin"), (profile.UserName, profile.HasPassword, profile.Status, profile.Roles[0]));
    }
}
