using System.Collections.Generic;
using System.Linq.Expressions;
using Core;
using Core.Extensions;
using Cake.Indexer.PatternsTree;
using Cake.Utilities;
using Microsoft.AspNetCore.Mvc;
using Quarinor.Bll.Services.DataModel;
using Quarinor.Bll.Services.Managers;
using Quarinor.Dal;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;

namespace Quarinor.Bll.Services
{
	/// <summary>
	/// Serves the catalogue of API operations gathered by reflection; see Endpoints for the status
	/// codes.
	/// </summary>
	public class EndpointsController : Controller
	{
		public const string EndpointsRoute = "endpoints";

		/// <summary>
		/// This operation provides the list of all the available operations.
		/// </summary>
		/// <returns>The list of all the endpoints.</returns>
		[Done]
		[HttpGet]
		[Route("endpoints"), Display(Description = "endpointDescription")]
		public ObjectResult Endpoints()
		{
			ObjectResult returnValue;
			List<Endpoint> result = new List<Endpoint>();

			// A null list or a non-empty error gives 500 with the error text. Otherwise the reply
			// is 200 with the endpoints of every entity type, appended in the order the types are
			// returned.
			List<Type> types = Endpoint.GetAllEntities(out string error);
			if ((types != null) && (string.IsNullOrEmpty(error)))
			{
				foreach (Type type in types)
				{
					result.AddRange(EndpointManager.GetEndpointsByRefection(type));
				}

				returnValue = StatusCode(200, result);
			}
			else
			{
				returnValue = StatusCode(500, error);
			}

			return returnValue;
		}
	}

	/// <summary>
	/// RQAC is coding endpoint
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	public class CodingAttribute : Attribute
	{
		/// <summary>
		/// Used to mark endpoint as simple stub.
		/// </summary>
		public CodingAttribute() { }
	}

	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	public class DoneAttribute : Attribute
	{
	}

	/// <summary>
	/// This endpoint is ready. And contains a Debug code.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	public class DebugAttribute : Attribute
	{
	}
	
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	public class NotImplementedAttribute : Attribute
	{
	}

	/// <summary>
	/// All entities and requirements are implemented.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	public class DoneAllAttribute : Attribute
	{
	}
}
