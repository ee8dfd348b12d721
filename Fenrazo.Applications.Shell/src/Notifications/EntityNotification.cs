/*
 * Wraps any object as a notification payload that cannot be replaced after construction.
 */
namespace Fenrazo.Applications.Shell.Notifications
{
    public class EntityNotification
    {
        public object Entity { get; private set; }

        public EntityNotification(object entity)
        {
            Entity = entity;
        }
    }
}
