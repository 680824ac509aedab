/*
 * Join entity pairing one category with one user detail.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DALTETEC.MoneyTracker.Model
{
    [Table("UserDetailCategories")]
    public class UserDetailCategories : DataSetBase
    {
        [Key]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public int UserDetailCategoryId { get; set; }

        /// <summary>
        /// There are no ForeignKey attributes here, so EF Core pairs the keys by name convention:
        /// CategoryId with Category and UserDetailId with UserDetail.
        /// </summary>
        public Categories Category { get; set; }
        public int CategoryId { get; set; }
        
        public UserDetails UserDetail { get; set; }
        public long UserDetailId { get; set; }
        
    }
}
