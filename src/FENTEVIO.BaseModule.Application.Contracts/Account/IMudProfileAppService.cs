/*
 * Declares profile operations taking no user id: read, update, change password, save or load
 * picture bytes.
 */
using Volo.Abp.Account;

namespace FENTEVIO.BaseModule.Account;

public interface IMudProfileAppService
{
    Task<MudProfileDto> GetAsync();

    Task<ProfileDto> UpdateAsync(UpdateProfileDto input);

    Task ChangePasswordAsync(ChangePasswordInput input);

    Task SaveProfilePictureAsync(byte[] file);

    Task<byte[]> GetProfilePictureAsync();
}
