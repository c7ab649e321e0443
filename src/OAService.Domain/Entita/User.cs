/*
 * User inherits every BaseEntity property and adds only an empty constructor.
 */
namespace OAService.Domain.Entita;
public class User : BaseEntity
{


    public User()
    {
    }
}
