/*
 * An empty class whose only member is a parameterless constructor.
 */
namespace OAService.Domain.Costanti;

public class Costanti
{
    public Costanti()
    {
    }
}
