using Xunit;

namespace Fenrazo.Applications.Tests
{
    public class ShellTests
    {
        public interface IGreeter { }
        public class Greeter : IGreeter { }
    }
}
