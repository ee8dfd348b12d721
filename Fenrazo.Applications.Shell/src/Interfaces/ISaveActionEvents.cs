/*
 * Hooks for saving an entity: an allow check, a creation notice, and before and after callbacks.
 */
namespace Fenrazo.Applications.Shell.Interfaces
{
    public interface ISaveActionEvents<TEntity> where TEntity : class
    {
        bool AllowSave(TEntity entity);

        void OnCreated(TEntity entity);

        bool BeforeSave(TEntity entity);

        bool AfterSave(TEntity entity);
    }
}
