/*
 * Adds a password flag, status text and role names to ProfileDto.
 */
using Volo.Abp.Account;

namespace FENTEVIO.BaseModule.Account;

public class MudProfileDto : ProfileDto
{
    public bool HasPassword { get; set; }
    public string Status { get; set; }
    public List<string> Roles { get; set; }
}
