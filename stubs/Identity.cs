// Stand-in for ABP's identity module, which no registry here serves.
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.BlobStoring;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Modularity;

namespace Volo.Abp.Identity;

public class IdentityUser : Entity
{
    public string UserName { get; set; }
    public string Email { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public string PhoneNumber { get; set; }
    public string PasswordHash { get; set; }
    public DateTimeOffset? LockoutEnd { get; set; }
    public bool IsExternal { get; set; }

    public void SetConcurrencyStampIfNotNull(string concurrencyStamp) => throw new NotSupportedException();
}

public class IdentityRole : Entity
{
    public string Name { get; set; }
}

public interface IIdentityUserRepository : IRepository<IdentityUser, Guid>;

public interface IIdentityRoleRepository : IRepository<IdentityRole, Guid>;

public class IdentityUserRepository : InMemoryRepository<IdentityUser>, IIdentityUserRepository;

public class IdentityRoleRepository : InMemoryRepository<IdentityRole>, IIdentityRoleRepository;

public class IdentityUserManager(IIdentityUserRepository users)
{
    public Task<IdentityResult> CreateAsync(IdentityUser user, string password) => throw new NotSupportedException();
    public Task<IdentityUser> GetByIdAsync(Guid id) => throw new NotSupportedException();
    public Task<List<string>> GetRolesAsync(IdentityUser user) => throw new NotSupportedException();
    public Task<IdentityResult> SetUserNameAsync(IdentityUser user, string userName) => throw new NotSupportedException();
    public Task<IdentityResult> SetEmailAsync(IdentityUser user, string email) => throw new NotSupportedException();
    public Task<IdentityResult> SetPhoneNumberAsync(IdentityUser user, string phoneNumber) => throw new NotSupportedException();
    public Task<IdentityResult> ChangePasswordAsync(IdentityUser user, string currentPassword, string newPassword) => throw new NotSupportedException();
    public Task<IdentityResult> UpdateAsync(IdentityUser user) => throw new NotSupportedException();
    public Task<IdentityResult> AddPasswordAsync(IdentityUser user, string password) => throw new NotSupportedException();
}

public static class AbpIdentityExtensions
{
    public static Task SetAsync(this IOptions<IdentityOptions> options) => throw new NotSupportedException();
    public static void CheckErrors(this IdentityResult result) => throw new NotSupportedException();
}

public record IdentityUserCreateDto(string UserName, string Password, string[] RoleNames);

public record IdentityUserDto(Guid Id);

public record IdentityRoleDto(string Name);

public class IdentityRoleCreateDto;

public interface IIdentityUserAppService
{
    Task<IdentityUserDto> CreateAsync(IdentityUserCreateDto input);
    Task<ListResultDto<IdentityRoleDto>> GetAssignableRolesAsync();
}

public class IdentityUserAppService(IdentityUserManager userManager, IIdentityUserRepository users, IIdentityRoleRepository roles, IOptions<IdentityOptions> options, IPermissionChecker permissions) : ApplicationService, IIdentityUserAppService
{
    public virtual Task<IdentityUserDto> CreateAsync(IdentityUserCreateDto input) => throw new NotSupportedException();
    public virtual Task<ListResultDto<IdentityRoleDto>> GetAssignableRolesAsync() => throw new NotSupportedException();
}

public class AbpIdentityApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var users = new IdentityUserRepository();
        context.Services.AddSingleton<IIdentityUserRepository>(users).AddSingleton<IRepository<IdentityUser, Guid>>(users)
            .AddSingleton<IIdentityRoleRepository, IdentityRoleRepository>().AddSingleton<IdentityUserManager>()
            .AddSingleton<IBlobContainerFactory, BlobContainerFactory>().AddSingleton<IPermissionChecker, PermissionChecker>();
    }
}
