/*
 * Lets the signed-in user read and edit their own identity record, change or first set a password,
 * and store or fetch one profile picture. Every method resolves the user from CurrentUser, so no
 * user id is ever taken from input. Profile edits go through IdentityUserManager, so its
 * validators run and failed results throw through CheckErrors. Pictures live in a blob container
 * under the user's id, and that same id is written to the user's "ProfilePictureId" extra
 * property.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FENTEVIO.BaseModule.Account;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.Account;
using Volo.Abp.BlobStoring;
using Volo.Abp.Data;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Identity;
using Volo.Abp.Identity.Settings;
using Volo.Abp.ObjectExtending;
using Volo.Abp.Settings;
using Volo.Abp.Users;

namespace FENTEVIO.BaseModule.Account;

[Authorize]
public class MudProfileAppService : BaseModuleAppService, IMudProfileAppService
{
    private readonly IRepository<IdentityUser, Guid> _repository;
    private readonly IBlobContainer _blobContainer;

    private IdentityUserManager UserManager { get; }
    private IOptions<IdentityOptions> IdentityOptions { get; }

    public MudProfileAppService(
        IdentityUserManager userManager,
        IOptions<IdentityOptions> identityOptions,
        IBlobContainerFactory blobContainerFactory,
        IRepository<IdentityUser, Guid> repository
        )
    {
        _repository = repository;
        // The container is bound to ProfilePictureContainer once here, so every picture read and
        // write uses that one container.
        _blobContainer = blobContainerFactory.Create<ProfilePictureContainer>();

        UserManager = userManager;
        IdentityOptions = identityOptions;
    }

    public async virtual Task<MudProfileDto> GetAsync()
    {
        var currentUser = await UserManager.GetByIdAsync(CurrentUser.Id.GetValueOrDefault()).ConfigureAwait(false);
        var roles = await UserManager.GetRolesAsync(currentUser).ConfigureAwait(false);

        // The map fills HasPassword and Status. Roles is then overwritten with the role names that
        // were just fetched.
        var profileDto = ObjectMapper.Map<IdentityUser, MudProfileDto>(currentUser);
        profileDto.Roles = roles.ToList();
        return profileDto;
    }

    public async virtual Task<ProfileDto> UpdateAsync(UpdateProfileDto input)
    {
        // Reloads the identity options from the current settings, so the user-name, email and
        // phone validators use the configured rules.
        await IdentityOptions.SetAsync().ConfigureAwait(false);

        var user = await UserManager.GetByIdAsync(CurrentUser.GetId()).ConfigureAwait(false);

        // The stamp is applied only when the input carries one. A stale stamp then makes the final
        // UpdateAsync fail as a concurrency conflict.
        user.SetConcurrencyStampIfNotNull(input.ConcurrencyStamp);

        // The comparison ignores case, so a change of case alone is not applied. If the setting is
        // off, a different name is skipped without an error.
        if (!string.Equals(user.UserName, input.UserName, StringComparison.InvariantCultureIgnoreCase))
        {
            if (await SettingProvider.IsTrueAsync(IdentitySettingNames.User.IsUserNameUpdateEnabled).ConfigureAwait(false))
            {
                (await UserManager.SetUserNameAsync(user, input.UserName).ConfigureAwait(false)).CheckErrors();
            }
        }

        // A changed email is likewise dropped without an error when email updates are disabled by
        // settings.
        if (!string.Equals(user.Email, input.Email, StringComparison.InvariantCultureIgnoreCase))
        {
            if (await SettingProvider.IsTrueAsync(IdentitySettingNames.User.IsEmailUpdateEnabled).ConfigureAwait(false))
            {
                (await UserManager.SetEmailAsync(user, input.Email).ConfigureAwait(false)).CheckErrors();
            }
        }

        if (!string.Equals(user.PhoneNumber, input.PhoneNumber, StringComparison.InvariantCultureIgnoreCase))
        {
            (await UserManager.SetPhoneNumberAsync(user, input.PhoneNumber).ConfigureAwait(false)).CheckErrors();
        }

        user.Name = input.Name;
        user.Surname = input.Surname;

        // Copies the input's extra properties onto the user after the fixed fields are set, so
        // they are included in the single update below.
        input.MapExtraPropertiesTo(user);

        (await UserManager.UpdateAsync(user).ConfigureAwait(false)).CheckErrors();

        await CurrentUnitOfWork.SaveChangesAsync().ConfigureAwait(false);

        return ObjectMapper.Map<IdentityUser, ProfileDto>(user);
    }

    public virtual async Task ChangePasswordAsync(ChangePasswordInput input)
    {
        await IdentityOptions.SetAsync().ConfigureAwait(false);

        var currentUser = await UserManager.GetByIdAsync(CurrentUser.GetId()).ConfigureAwait(false);

        if (currentUser.IsExternal)
        {
            // Users from an external login provider cannot change a password here.
            throw new BusinessException("Volo.Abp.Identity:010003");
        }

        // A user with no stored password gets one added without being asked for a current
        // password. Any other user must supply the correct current password.
        if (currentUser.PasswordHash == null)
        {
            (await UserManager.AddPasswordAsync(currentUser, input.NewPassword).ConfigureAwait(false)).CheckErrors();
            return;
        }

        (await UserManager.ChangePasswordAsync(currentUser, input.CurrentPassword, input.NewPassword).ConfigureAwait(false)).CheckErrors();
    }

    public async Task SaveProfilePictureAsync(byte[] file)
    {
        // A null or empty array returns without doing anything and without an error.
        if (file != null && file.Length > 0)
        {
            var blobName = CurrentUser.GetId().ToString();
            // The blob is written before the user record is updated. A new upload overwrites the
            // old picture because the name is the same.
            await _blobContainer.SaveAsync(blobName, file, overrideExisting: true).ConfigureAwait(false);

            var user = await _repository.GetAsync(CurrentUser.GetId()).ConfigureAwait(false);
            user.SetProperty("ProfilePictureId", blobName);
            await _repository.UpdateAsync(user).ConfigureAwait(false);
        }
    }

    public async Task<byte[]> GetProfilePictureAsync()
    {
        var blobName = CurrentUser.GetId().ToString();
        // Returns null when this user has never uploaded a picture.
        return await _blobContainer.GetAllBytesOrNullAsync(blobName).ConfigureAwait(false);
    }
}
