/*
 * Runs the ConsoleApplication1 entry point in-process and checks what it prints. The cases are the
 * started and ended banners around per-resource lines, the usage line, and an error printed for a
 * missing site file.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    public class ProgramTests
    {
        public ProgramTests()
        {
            Environment.SetEnvironmentVariable("COMMERCE_SITES", AppContext.BaseDirectory);
        }

        /// <summary>
        /// Console.SetOut stays in effect for the whole process, not just this call.
        /// </summary>
        private static string Run(params string[] Args)
        {
            StringWriter Output = new StringWriter();
            Console.SetOut(Output);
            // The arguments go inside an object array so they bind to Main's single string[]
            // parameter.
            Assembly.Load("ConsoleApplication1").EntryPoint.Invoke(null, new object[] { Args });
            return Output.ToString();
        }

        [Fact]
        public void PrintsEachResourceWithItsDatabaseBetweenStartedAndEnded()
        {
            string Output = Run("StarterSite");

            Assert.StartsWith("STARTED @ ", Output);
            // The name and database are padded to fixed-width columns, and the trailing spaces are
            // kept before the newline.
            Assert.Contains(Environment.NewLine + "Biz Data Service               StarterSite_profiles          " + Environment.NewLine, Output);
            Assert.Contains(Environment.NewLine + "ENDED   @ ", Output);
        }

        [Fact]
        public void WrongNumberOfArgumentsPrintsUsage()
        {
            // With no site name, the usage line is the entire output.
            Assert.Equal("Usage: ConsoleApplication1 SITENAME" + Environment.NewLine, Run());
        }

        [Fact]
        public void MissingSitePrintsErrorWithoutThrowing()
        {
            // The failure is written to the output instead of thrown, so the exception type and
            // the missing file's name appear there.
            string Output = Run("NoSuchSite");

            Assert.Contains("FileNotFoundException", Output);
            Assert.Contains("NoSuchSite.xml", Output);
        }
    }
}
