/*
 * Replaces the framework's identity-user application service. Because it is exposed as
 * IIdentityUserAppService, IdentityUserAppService and its own type, a request for any of these
 * resolves to this class. The constructor passes every dependency straight to the base. Both
 * overrides call the base implementation unchanged, so assignable-role listing and user creation
 * behave exactly as in the base service.
 */
using Microsoft.Extensions.Options;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Identity;
using Volo.Abp.Uow;

namespace FENTEVIO.BaseModule.Identity;

[Volo.Abp.DependencyInjection.Dependency(ReplaceServices = true)]
[Volo.Abp.DependencyInjection.ExposeServices(typeof(IIdentityUserAppService), typeof(IdentityUserAppService), typeof(MudIdentityUserAppService))]
public class MudIdentityUserAppService : IdentityUserAppService
{
    public MudIdentityUserAppService(IdentityUserManager userManager, IIdentityUserRepository userRepository, IIdentityRoleRepository roleRepository, IOptions<Microsoft.AspNetCore.Identity.IdentityOptions> identityOptions, IPermissionChecker permissionChecker) : base(userManager, userRepository, roleRepository, identityOptions, permissionChecker)
    {
    }
    public override Task<ListResultDto<IdentityRoleDto>> GetAssignableRolesAsync()
    {
        return base.GetAssignableRolesAsync();
    }

    public override Task<IdentityUserDto> CreateAsync(IdentityUserCreateDto input)
    {
        return base.CreateAsync(input);
    }
}
