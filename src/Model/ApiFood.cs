/*
 * A model class that declares no members.
 */
namespace Preppy_Mobile.Model
{
    public class ApiFood
    {
    }
}
