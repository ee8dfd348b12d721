/*
 * Pass-through save hooks: the three bool hooks return true for any entity and OnCreated does
 * nothing, so a subclass overrides only what it needs.
 */
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.Controllers
{
    public class AbstractSaveActionEvents<TEntity> : ISaveActionEvents<TEntity> 
        where TEntity : class
    {
        public virtual bool AllowSave(TEntity entity)
        {
            return true;
        }

        /// <summary>
        /// Has no result, so an override can only act on the entity.
        /// </summary>
        public virtual void OnCreated(TEntity entity)
        {
        }

        public virtual bool BeforeSave(TEntity entity)
        {
            return true;
        }

        public virtual bool AfterSave(TEntity entity)
        {
            return true;
        }
    }
}
