/*
 * Registers AutoMapper maps from database entities to response DTOs, plus one from a create DTO
 * back to an entity. Maps without ForMember rely on AutoMapper matching members by name. ForMember
 * lines cover members whose names differ or whose values come from the related DashboardType.
 */
using AutoMapper;
using DALTETEC.MoneyTracker.DAL.DTO;
using DALTETEC.MoneyTracker.DAL.MoneyTrackerResponses;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Helpers.AutoMapperHelp
{
    public class AutoMapperProfileConfig : Profile
    {
        public AutoMapperProfileConfig()
        {
            CreateMap<UserDetails, WelcomeUserDetailDto>();

            CreateMap<UserAccounts, WelcomeUserAccountDto>();

            CreateMap<UserDashboardAccount, WelcomeUserDashboardAccountDto>();

            // Each item in UserDashboardAccounts is converted with the UserDashboardAccount map
            // above. If DashboardType is null, AutoMapper's expression null checks leave
            // DashboardTypeName null.
            CreateMap<UserDashboards, WelcomeUserDashboardDto>()
                .ForMember(dest => dest.UserDashboardAccounts,
                opt => opt.MapFrom(src => src.UserDashboardAccounts))
                .ForMember(dest => dest.DashboardTypeName,
                opt => opt.MapFrom(dt => dt.DashboardType.DashboardTypeName));

            // Members of UserDashboards with no same-named member on the create DTO keep their
            // default values.
            CreateMap<DashboardForCreateDto, UserDashboards>();

            // The entity's prefixed names, such as CategoryId and CategoryName, are mapped by hand
            // to the shorter DTO names. Type is the dashboard type's name.
            CreateMap<Categories, CategoryForResponseDto>()
                .ForMember(dest => dest.Type,
                opt => opt.MapFrom(src => src.DashboardType.DashboardTypeName))
                .ForMember(dest => dest.Id,
                opt => opt.MapFrom(src => src.CategoryId))
                .ForMember(dest => dest.Name,
                opt => opt.MapFrom(src => src.CategoryName))
                .ForMember(dest => dest.Description,
                opt => opt.MapFrom(src => src.CategoryDescription));

            // The same entity mapped to a second shape, where the dashboard type appears as
            // CategoryTypeId and CategoryTypeName.
            CreateMap<Categories, CategoryDto>()
                .ForMember(dest => dest.CategoryTypeId,
                opt => opt.MapFrom(src => src.DashboardTypeId))
                .ForMember(dest => dest.CategoryTypeName,
                opt => opt.MapFrom(dt => dt.DashboardType.DashboardTypeName));
        }
    }
}
