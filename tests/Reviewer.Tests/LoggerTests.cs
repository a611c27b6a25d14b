using System.IO;
using LorbeRio.Logger;
using Xunit;

namespace Reviewer.Tests
{
    public class LoggerTests
    {
    }
}
