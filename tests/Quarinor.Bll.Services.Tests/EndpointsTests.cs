/*
 * Checks the endpoint listing that EndpointsController builds from the controllers' actions, using
 * a few routes as samples, and EndpointManager.FilterPath on a URL and on null-like inputs.
 */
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
            Assert.Equal(Properties.Resource.endpointDescription, endpoints_.description);

            // The widget's quality route: its parameters' types spelled out, the defaulted ones optional.
            Endpoint quality = endpoints.Single(e => e.uri == "dng/getQuality");
            Assert.Equal((int)Endpoint.Status.Done, quality.status);
            // Parameter types are short CLR names, and a nullable value type carries a trailing
            // question mark.
            Assert.Equal(new[] { "String", "Boolean", "Int32?" }, new[] { quality.parameters[0].type, quality.parameters[8].type, quality.parameters[10].type });
            // Index 7 is required and index 8 is the first parameter with a default value, which
            // makes it optional.
            Assert.Equal(new[] { false, true }, new[] { quality.parameters[7].isOptional, quality.parameters[8].isOptional });
            // The connect route is listed with Debug status, unlike the Done routes above.
            Assert.Equal((int)Endpoint.Status.Debug, endpoints.Single(e => e.uri == "dng/connect").status);
            // A route without a description.
            Assert.Equal(Properties.Resource.NoDescription, endpoints.Single(e => e.uri == "quality/getPatterns").description);
        }

        [Theory]
        [InlineData("https://rm.example:9443/rm/web/projects", "https://rm.example:9443/rm")]
        [InlineData("null", "")]
        [InlineData("undefined", "")]
        [InlineData(null, "")]
        public void FilterPathKeepsTheFirstSegment(string path, string expected)
        {
            // A full URL is cut after its first path segment, keeping scheme, host and port; the
            // strings "null" and "undefined" are handled like a null argument and give an empty
            // string.
            Assert.Equal(expected, EndpointManager.FilterPath(path));
        }
    }
}
