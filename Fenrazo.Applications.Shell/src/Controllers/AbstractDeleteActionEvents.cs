/*
 * Pass-through delete hooks: AllowDelete, BeforeDelete and AfterDelete all return true for any
 * entity, including null, so a subclass overrides only the hooks it needs.
 */
using Fenrazo.Applications.Shell.Interfaces;

namespace Fenrazo.Applications.Shell.Controllers
{
    public class AbstractDeleteActionEvents<TEntity> : IDeleteActionEvents<TEntity> 
        where TEntity : class
    {
        public virtual bool AllowDelete(TEntity entity)
        {
            return true;
        }

        public virtual bool BeforeDelete(TEntity entity)
        {
            return true;
        }

        public virtual bool AfterDelete(TEntity entity)
        {
            return true;
        }
    }
}
