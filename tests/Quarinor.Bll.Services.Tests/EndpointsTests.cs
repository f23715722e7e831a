using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Quarinor.Bll.Services;
using Quarinor.Bll.Services.DataModel;
using Quarinor.Bll.Services.Managers;
using Xunit;

namespace Quarinor.Bll.Services.Tests
{
    public class EndpointsTests
    {
        [Fact]
        public void EndpointsListsTheActionsOfTheControllers()
        {
            ObjectResult result = new EndpointsController().Endpoints();

            Assert.Equal(200, result.StatusCode);
            List<Endpoint> endpoints = Assert.IsType<List<Endpoint>>(result.Value);
            Endpoint endpoints_ = endpoints.Single(e => e.uri == "endpoints");
            Assert.Equal("GET", endpoints_.type);
            Assert.Equal((int)Endpoint.Status.Done, endpoints_.status);
            Assert.False(string.IsNullOrEmpty(endpoints_.description));
        }

        [Route("sample")]
        private class SampleController : Controller
        {
            [HttpPost, Route("first"), Coding, Done]
            public ObjectResult First(int? count, List<string> names, string text = null) { return null; }

            [HttpGet, Route("second"), System.ComponentModel.DataAnnotations.Display(Description = "noSuchKey")]
            public ObjectResult Second() { return null; }

            public ObjectResult NoRoute() { return null; }
        }

        [Fact]
        public void ReflectionJoinsRoutesSpellsTypesAndDropsUnroutedMethods()
        {
            List<Endpoint> endpoints = EndpointManager.GetEndpointsByRefection(typeof(SampleController));

            Assert.Equal(new[] { "sample/first", "sample/second" }, endpoints.Select(e => e.uri).OrderBy(u => u));
            Endpoint first = endpoints.Single(e => e.name == "first");
            Assert.Equal("POST", first.type);
            // Coding is checked before Done.
            Assert.Equal((int)Endpoint.Status.Coding, first.status);
            Assert.Equal(new[] { "Int32?", "List<String>", "String" }, first.parameters.Select(p => p.type));
            Assert.True(first.parameters[2].isOptional);
            // No Display gives NoDescription; an unknown key gives null.
            Assert.Equal(Properties.Resource.NoDescription, first.description);
            Assert.Null(endpoints.Single(e => e.name == "second").description);
        }

        [Theory]
        [InlineData("https://rm.example:9443/rm/web/projects", "https://rm.example:9443/rm")]
        [InlineData("null", "")]
        [InlineData("undefined", "")]
        [InlineData(null, "")]
        public void FilterPathKeepsTheFirstSegment(string path, string expected)
        {
            Assert.Equal(expected, EndpointManager.FilterPath(path));
        }
    }
}
