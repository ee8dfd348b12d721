/*
 * Three boolean hooks around deleting an entity: whether it is allowed, one before the delete and
 * one after it.
 */
namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface IDeleteActionEvents<TEntity> where TEntity : class
    {
        bool AllowDelete(TEntity entity);

        bool BeforeDelete(TEntity entity);

        bool AfterDelete(TEntity entity);
    }
}
