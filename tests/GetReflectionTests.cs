/*
 * Loads the built 001 program into the test process and calls its public static getReflection
 * through reflection. A known field name must give a path ending in the english flag image, and an
 * unknown name must throw.
 */
using System;
using System.Reflection;
using Xunit;

namespace Subtitles.Tests
{
    /// <summary>
    /// Program.getReflection of 001 gives the text of a public static field by name.
    /// </summary>
    public class GetReflectionTests
    {
        private static string GetReflection(string field)
        {
            Type program = Assembly.LoadFrom(MonoRun.Exe("001_Subtitles")).GetType("Subtitles.Program", true);
            try
            {
                return (string)program.GetMethod("getReflection").Invoke(null, new object[] { field });
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws see the exception
                // getReflection itself raised instead of the TargetInvocationException wrapper
                // that Invoke adds.
                throw e.InnerException;
            }
        }

        [Fact]
        public void GetReflectionGivesAFieldByNameAndThrowsForAnUnknownOne()
        {
            Assert.EndsWith("\\flags\\english.gif", GetReflection("eng_path"));
            Assert.Throws<NullReferenceException>(() => GetReflection("no_such_field"));
        }
    }
}
