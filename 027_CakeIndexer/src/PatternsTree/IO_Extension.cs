/*
 * Binds one static method from an external assembly by reflection at construction and calls it
 * later. The first constructor takes the assembly, class and method names from the Formalization
 * and requires the signature (AuthoringInfo, Artifact, ref string) returning Artifact. The second
 * takes explicit names and requires (List<InputInfo>, CAKEEngine, ref string) returning
 * List<InputInfo>. The matching InvokeExternalLibrary overload passes the caller's values through,
 * returns the method's result only when its type matches exactly, and otherwise hands back the
 * input unchanged with text appended to the log. The static helpers forward to ReflectionBase.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.CodeDom.Compiler;
using Microsoft.CSharp;

namespace Cake.Indexer.PatternsTree
{
	using Cake.Engine;
	using Cake.Indexer.Properties;
	using Cake.Utilities;

	public class IO_Extension
	{
		private CAKEEngine LocalEngine;
		private PatternsTree PatternsTree;
		private IndexerConfiguration IndexConfiguration;
		private MethodInfo sourceMethod;
		private Formalization Formalization;
		private string loadingLog;
		private static Type StringByRef = Type.GetType("System.String&");

		/// <summary>
		/// Resolution happens once here; a failed lookup leaves sourceMethod null and keeps the
		/// loading log for later invoke calls.
		/// </summary>
		public IO_Extension(CAKEEngine Engine, PatternsTree ThePatternsTree, IndexerConfiguration IndexerConfiguration, Formalization Formalization)
		{
			LocalEngine = Engine;
			this.PatternsTree = ThePatternsTree;
			this.Formalization = Formalization;
			this.IndexConfiguration = IndexerConfiguration;
			sourceMethod = GetMethodByReflectionFromAssemblyClassAndMethodName(Formalization.Reflexion_Assembly,
										Formalization.Reflexion_Class,
										Formalization.Reflexion_Method,
										ValidateArtifactExtensions,
										out loadingLog);
		}

		/// <summary>
		/// The loading log is returned only through CreationLog; the loadingLog field stays unset,
		/// so a later invoke with no method sets log to null.
		/// </summary>
		public IO_Extension(CAKEEngine Engine, string TheAssembly, string TheClass, string TheMethod, out string CreationLog)
		{
			LocalEngine = Engine;
			sourceMethod = GetMethodByReflectionFromAssemblyClassAndMethodName(
				TheAssembly, TheClass, TheMethod, ValidateInterfaceForClarification, out CreationLog);
		}

		private static bool ValidateArtifactExtensions(
			MethodInfo methodInfo,
			ParameterInfo[] parameterInfos, 
			string assemblyName, 
			string className, 
			string methodName, 
			List<string> loadingLog)
		{
			// Parameter types and by-ref flags line up by position; here only the third parameter,
			// the log string, is by reference.
			Type[] expectedParameterTypes = { typeof(AuthoringInfo), typeof(Artifact), typeof(string) };
			bool[] isByRefParameterTypes = { false, false, true };
			Type expectedReturnType = typeof(Artifact);
			return ValidateFunction(methodInfo, expectedParameterTypes, isByRefParameterTypes, expectedReturnType, parameterInfos, assemblyName, className, methodName, loadingLog);
		}

		public static bool ValidateInterfaceForClarification(
			MethodInfo methodInfo,
			ParameterInfo[] parameterInfos,
			string assemblyName,
			string className,
			string methodName,
			List<string> loadingLog)
		{
			Type[] expectedParameterTypes = { typeof(List<InputInfo>), typeof(CAKEEngine), typeof(string) };
			bool[] isByRefParameterTypes = { false, false, true };
			Type expectedReturnType = typeof(List<InputInfo>);

			return ValidateFunction(methodInfo, expectedParameterTypes, isByRefParameterTypes, expectedReturnType, parameterInfos, assemblyName, className, methodName, loadingLog);
		}

		public void Dispose()
		{
			LocalEngine = null;
			this.PatternsTree = null;
			this.IndexConfiguration = null;
			this.Formalization = null;
		}

		/// <summary>
		/// Passing null as the target means only static methods can be called.
		/// </summary>
		public Artifact InvokeExternalLibrary(AuthoringInfo IndexInfo, Artifact ArtifactToUse, ref string log)
		{
			if (sourceMethod != null)
			{
				object method;
				object[] parameters = { IndexInfo, ArtifactToUse, log };
				try
				{
					// A null return throws on GetType and ends in the catch branch, which appends
					// the message and stack trace.
					method = sourceMethod.Invoke(null, parameters);
					if (method.GetType() == typeof(Artifact))
					{
						ArtifactToUse = (Artifact)method;
						// Reflection writes by-ref outputs back into the arguments array, so the
						// method's updated log is read from slot 2 after the call.
						log = (string)parameters[2];
            }
            else
            {
						log = log + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_RETURN_TYPE_MISMATCHED_FORMAT,
												typeof(Artifact).Name, method.GetType().Name);
            }
        }
        catch (Exception ex)
        {
						log = log + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_UNEXPECTED_ERROR_WHILE_EXECUTING_FORMAT,
													ex.Message, ex.StackTrace);
        }
      }
			else
			{
				// With no bound method, the log is replaced, not appended to, by the text saved
				// while loading.
				log = loadingLog;
			}
			return ArtifactToUse;
		}

		public List<InputInfo> InvokeExternalLibrary(List<InputInfo> Sentence, CAKEEngine CAKEEngine, ref string log)
		{
			if (sourceMethod != null)
			{
				try
				{
					object method;
					object[] parameters = { Sentence, CAKEEngine, log };
					method = sourceMethod.Invoke(null, parameters);
					if (method.GetType() == typeof(List<InputInfo>))
					{
						Sentence = (List<InputInfo>)method;
						log = (string)parameters[2];
					}
					else
					{
						// Token InputTexts are joined with no separator and stay null when the
						// sentence is null or empty. They fill the first slot of the mismatch
						// message.
						string CadenaEntrada = null;
						if (Sentence != null)
						{
							foreach (var item in Sentence)
							{
								CadenaEntrada += item.InputText;
							}
						}
						log = log + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_RETURN_TYPE_MISMATCHED_FORMAT,
											CadenaEntrada, method.GetType().Name);
					}
				}
				catch (Exception ex)
				{
					log = log + string.Format(Resources.CANNOT_INVOKE_CUSTOM_FUNCTION_UNEXPECTED_ERROR_WHILE_EXECUTING_FORMAT,
												ex.Message, ex.StackTrace);
					// Failures here are also written to the shared LogV15 instance, which the
					// Artifact overload does not do.
					LogV15.GetInstance().WriteException(ex);
				}
			}
			else
			{
				log = loadingLog;
			}
			return Sentence;
		}

		public static MethodInfo GetMethodByReflectionFromAssemblyClassAndMethodName_Smart(string assembly, string @class, string method,
			Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction,
			ref string loadingLog)
		{
			return ReflectionBase.GetMethodByReflectionFromAssemblyClassAndMethodName_Smart(assembly, @class, method, validationFunction, ref loadingLog);
		}

		public static MethodInfo GetMethodByReflectionFromAssemblyClassAndMethodName(string assemblyName, string className, string methodName,
			Func<MethodInfo, ParameterInfo[], string, string, string, List<string>, bool> validationFunction,
			out string loadingLog)
		{
			// An out parameter must be assigned before it can be passed on by reference.
			loadingLog = null;
			return ReflectionBase.GetMethodByReflectionFromAssemblyClassAndMethodName(assemblyName, className, methodName, validationFunction, ref loadingLog);
		}

		public static Type[] GetTypesFromAssembly(string assemblyName, ref string loadingLog)
		{
			return ReflectionBase.GetTypesFromAssembly(assemblyName, ref loadingLog);
		}

		public static MethodInfo[] GetMethodsFromType(Type type, ref string loadingLog)
		{
			return ReflectionBase.GetMethodsFromType(type, ref loadingLog);
		}

		public static bool ValidateFunction(MethodInfo methodInfo, Type[] expectedParameterTypes,
			bool[] isByRefParameterTypes, Type expectedReturnType,
			ParameterInfo[] parameterInfos,
			string assemblyName, string className, string methodName, List<string> loadingLog)
		{
			return ReflectionBase.ValidateFunction(methodInfo, expectedParameterTypes, isByRefParameterTypes, expectedReturnType, parameterInfos, assemblyName, className, methodName, loadingLog);
		}
	}
}
