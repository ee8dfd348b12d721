/*
 * Names four menu groups, with fixed values zero through three.
 */
namespace Fenrazo.Applications.Shell.Features
{
    public enum MenuCategory
    {
        File = 0,
        Reports = 1,
        Tools = 2,
        Help = 3
    }
}
