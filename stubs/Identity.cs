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
using Volo.Abp.ObjectExtending;

namespace Volo.Abp.Identity;

public class IdentityUser : ExtensibleObject
{
    public Guid Id { get; } = Guid.NewGuid();
    public string UserName { get; set; }
    public string Email { get; set; }
    public string Name { get; set; }
    public string Surname { get; set; }
    public string PhoneNumber { get; set; }
    public string PasswordHash { get; set; }
    public DateTimeOffset? LockoutEnd { get; set; }
    public bool IsExternal { get; set; }
    public List<string> Roles { get; set; } = [];

    public void SetConcurrencyStampIfNotNull(string concurrencyStamp) => throw new NotSupportedException();
}

public class IdentityRole;

public interface IIdentityUserRepository : IRepository<IdentityUser, Guid>;

public interface IIdentityRoleRepository;

public class IdentityRoleRepository : IIdentityRoleRepository;

public class IdentityUserRepository : Dictionary<Guid, IdentityUser>, IIdentityUserRepository
{
    /// <summary>
    /// A missing id throws KeyNotFoundException from the dictionary here, where ABP's repository
    /// throws EntityNotFoundException.
    /// </summary>
    public Task<IdentityUser> GetAsync(Guid id) => Task.FromResult(this[id]);
    public Task<IdentityUser> UpdateAsync(IdentityUser user) => Task.FromResult(this[user.Id] = user);
}

public class IdentityUserManager(IIdentityUserRepository users)
{
    private readonly PasswordHasher<IdentityUser> _hasher = new();
    public Task<IdentityUser> GetByIdAsync(Guid id) => users.GetAsync(id);
    public Task<List<string>> GetRolesAsync(IdentityUser user) => Task.FromResult(user.Roles);
    /// <summary>
    /// These six members always throw here, where ASP.NET Core Identity's UserManager performs the
    /// change and returns a result.
    /// </summary>
    public Task<IdentityResult> SetUserNameAsync(IdentityUser user, string userName) => throw new NotSupportedException();
    public Task<IdentityResult> SetEmailAsync(IdentityUser user, string email) => throw new NotSupportedException();
    public Task<IdentityResult> SetPhoneNumberAsync(IdentityUser user, string phoneNumber) => throw new NotSupportedException();
    public Task<IdentityResult> ChangePasswordAsync(IdentityUser user, string currentPassword, string newPassword) => throw new NotSupportedException();
    public Task<IdentityResult> UpdateAsync(IdentityUser user) => throw new NotSupportedException();
    public Task<IdentityResult> AddPasswordAsync(IdentityUser user, string password) => throw new NotSupportedException();

    /// <summary>
    /// Skips the user-name and password validation that UserManager runs, so it always reports
    /// success here.
    /// </summary>
    public async Task<IdentityResult> CreateAsync(IdentityUser user, string password)
    {
        user.PasswordHash = _hasher.HashPassword(user, password);
        await users.UpdateAsync(user);
        return IdentityResult.Success;
    }
}

public static class AbpIdentityExtensions
{
    public static Task SetAsync(this IOptions<IdentityOptions> options) => throw new NotSupportedException();
    /// <summary>
    /// Throws even for a successful result here; ABP throws only when the result holds errors.
    /// </summary>
    public static void CheckErrors(this IdentityResult result) => throw new NotSupportedException();
}

public record IdentityUserCreateDto(string UserName, string Password, string[] RoleNames);

public record IdentityUserDto(Guid Id);

public record IdentityRoleDto;

public class IdentityRoleCreateDto;

public interface IIdentityUserAppService
{
    Task<IdentityUserDto> CreateAsync(IdentityUserCreateDto input);
    Task<ListResultDto<IdentityRoleDto>> GetAssignableRolesAsync();
}

public class IdentityUserAppService(IdentityUserManager userManager, IIdentityUserRepository users, IIdentityRoleRepository roles, IOptions<IdentityOptions> options, IPermissionChecker permissions) : ApplicationService, IIdentityUserAppService
{
    public virtual Task<ListResultDto<IdentityRoleDto>> GetAssignableRolesAsync() => throw new NotSupportedException();

    public virtual async Task<IdentityUserDto> CreateAsync(IdentityUserCreateDto input)
    {
        var user = new IdentityUser { UserName = input.UserName, Roles = [.. input.RoleNames] };
        await userManager.CreateAsync(user, input.Password);
        return new(user.Id);
    }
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
