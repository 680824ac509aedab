/*
 * Serves the category endpoints under v1/categories: listing, single lookup, category types, a
 * per-user list and creation of a user's own category. Read endpoints fetch Categories entities
 * from the category repository and turn each one into a CategoryForResponseDto through AutoMapper,
 * using the shared MapToResponse helper for lists. The per-user list joins the general categories
 * with that user's own, then narrows them with a filter chain from the injected builder, driven by
 * query parameters. Creation checks the user, the parent category and the name in turn, then
 * stores the category and its user link with one save.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using DALTETEC.MoneyTracker.DAL.DTO;
using DALTETEC.MoneyTracker.DAL.Repositories;
using DALTETEC.MoneyTracker.Exceptions;
using DALTETEC.MoneyTracker.Helpers.Builders;
using DALTETEC.MoneyTracker.Helpers.Filters;
using DALTETEC.MoneyTracker.Helpers.Params;
using DALTETEC.MoneyTracker.Model;

namespace DALTETEC.MoneyTracker.Controllers
{
    [Route("v1/categories")]
    [ApiController]
    public class CategoryController : ControllerBase
    {
        /// <summary>
        /// Category repository; it serves reads and also stages and saves new categories and their
        /// user links.
        /// </summary>
        private readonly ICategoryRepository _catRepo;
        private readonly IUserRepository _userRepo;
        private readonly IMapper _mapper;
        /// <summary>
        /// Produces the filter handler that narrows the per-user category list by CategoryParams.
        /// </summary>
        private readonly ICategoryFilterBuilder _builder;

        [ExcludeFromCodeCoverage]
        public CategoryController
        (
            ICategoryRepository catRepo,
            IUserRepository userRepo,
            IMapper mapper,
            ICategoryFilterBuilder builder
        )
        {
            _catRepo = catRepo;
            _userRepo = userRepo;
            _mapper = mapper;
            _builder = builder;
        }

        [HttpGet]
        public async Task<IActionResult> GetCategories()
        {
            IEnumerable<Categories> categoriesFromRepo = await _catRepo.GetAllCategories();
            return Ok(MapToResponse(categoriesFromRepo));
        }

        /// <summary>
        /// Maps one entity at a time, so the result keeps the input order and has one DTO for each
        /// category passed in.
        /// </summary>
        private IList<CategoryForResponseDto> MapToResponse(IEnumerable<Categories> categoriesFromRepo)
        {
            var resultCategories = new List<CategoryForResponseDto>();

            foreach (Categories category in categoriesFromRepo) {
                resultCategories.Add(_mapper.Map<CategoryForResponseDto>(category));
            }

            return resultCategories;
        }

        [HttpGet("{id}")]
        public async Task<IActionResult> GetCategory(int id)
        {
            Categories categoryFromRepo = await _catRepo.GetCategory(id);
            CategoryForResponseDto category = _mapper.Map<CategoryForResponseDto>(categoryFromRepo);
            return Ok(category);
        }
        
        // /v1/categories/types
        [HttpGet("types")]
        public async Task<IActionResult> GetCategoryTypes()
        {
            // Returned as DashboardTypes entities with no DTO mapping.
            IEnumerable<DashboardTypes> categoryTypesFromRepo = await _catRepo.GetAllCategoryTypes();
            return Ok(categoryTypesFromRepo);
        }

        [HttpGet("user/{userId}")]
        public async Task<IActionResult> GetAllCategoriesForUser(int userId,
            [FromQuery] CategoryParams catParams)
        {
            // The overload taking userId is combined below with the overload taking no id.
            IEnumerable<Categories> customCategoriesFromRepo = await _catRepo.GetAllCategories(userId);

            // The no-argument results come first, followed by the userId results.
            IEnumerable<Categories> allCategories = 
                (await _catRepo.GetAllCategories()).Concat(customCategoriesFromRepo);

            if (allCategories == null) {
                return NoContent();
            }
            IFilterHandler<IList<Categories>, CategoryParams> filterHandler = _builder.Build();

            // Copied into a list because the handler works on an IList passed by ref.
            IList<Categories> filteredCategories = allCategories.ToList();

            // Passed by ref, so the handler can replace filteredCategories with a new list rather
            // than only changing the one it was given.
            filterHandler.Filter(ref filteredCategories, catParams);
          
            return Ok(MapToResponse(filteredCategories));
        }


        [HttpPost("user/{userId}")]
        public async Task<IActionResult> CreateNewUserCategory(long userId,[FromBody] CreateCategoryDto createCategory)
        {
            // The checks run before anything is staged, so a rejected request adds nothing to the
            // repository.
            UserDetails user = await _userRepo.GetUser(userId);

            if (user == null) {
                return BadRequest("Invalid user");
            }

            // The new category takes its DashboardTypeId and IsDebit from this parent, so the
            // parent must exist first.
            Categories parentCategory = await _catRepo.GetCategory(createCategory.ParentId);

            if (parentCategory == null) {
                return BadRequest("Parent Category does NOT exist");
            }

            // Duplicate names are checked per user, via userId and the requested name.
            bool existsAlready = await _catRepo.IsCategoryExists(userId, createCategory.Name);

            if (existsAlready) {
                return BadRequest("Category for this user with name exist already");
            }

            var newCategory = new Categories 
            {
                CategoryName = createCategory.Name,
                DashboardTypeId = parentCategory.DashboardTypeId,
                IsDebit = parentCategory.IsDebit,
                IsCustom = true
          
            };
            _catRepo.Add(newCategory);

            // The link row points at the newCategory object itself, so both are stored by the
            // single SaveAll below.
            _catRepo.Add(
                new UserDetailCategories
                {
                    Category = newCategory,
                    UserDetail = user
                }
             );
            bool isSaved = await _catRepo.SaveAll();

            if (isSaved) {
                return Ok(newCategory);
            }

            // A failed save is thrown rather than returned as a status code.
            throw new CategoryNotSavedException("Error saving category");
        }

    }
}
