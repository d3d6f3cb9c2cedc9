/*
 * Configures AutoMapper maps from identity users to profile DTOs and from identity roles to
 * role-create DTOs, copying extra properties in both.
 */
using AutoMapper;
using FENTEVIO.BaseModule.Account;
using Volo.Abp.AutoMapper;
using Volo.Abp.Identity;

namespace FENTEVIO.BaseModule;

public class BaseModuleApplicationAutoMapperProfile : Profile
{
    public BaseModuleApplicationAutoMapperProfile()
    {
        CreateMap<IdentityUser, MudProfileDto>()
            .MapExtraProperties()
            .ForMember(dest => dest.HasPassword, op => op.MapFrom(src => src.PasswordHash != null))
            .ForMember(dest => dest.Status, op => op.MapFrom(src => src.LockoutEnd.HasValue ? "Locked" : "Active"));

        CreateMap<IdentityRole, IdentityRoleCreateDto>()
            .MapExtraProperties();
    }
}
