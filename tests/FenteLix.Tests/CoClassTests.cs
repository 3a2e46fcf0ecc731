/*
 * For each of the four coclass interfaces, checks that it is an imported type whose CoClass
 * attribute names its implementing class, that the class implements it, and that it inherits its
 * default interface and has the same GUID.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using FenteLix;
using Xunit;

namespace FenteLix.Tests
{
	public class CoClassTests
	{
		[Theory]
		[InlineData(typeof(CLMAppUtil), typeof(ILMAppUtil), typeof(CLMAppUtilClass))]
		[InlineData(typeof(CLMLicence), typeof(ILMLicence), typeof(CLMLicenceClass))]
		[InlineData(typeof(CLMPreference), typeof(ILMPreference), typeof(CLMPreferenceClass))]
		[InlineData(typeof(CLMProject), typeof(ILMProject), typeof(CLMProjectClass))]
		public void CoClassInterfaceNamesItsClassAndCarriesItsDefaultInterface(Type coclass, Type defaultInterface, Type implementation)
		{
			Assert.True(coclass.IsImport);
			// C# compiles new CLMAppUtil() and the like into creating this type.
			Assert.Equal(implementation, coclass.GetCustomAttribute<CoClassAttribute>().CoClass);
			Assert.True(coclass.IsAssignableFrom(implementation));
			Assert.Contains(defaultInterface, coclass.GetInterfaces());
			Assert.Equal(defaultInterface.GUID, coclass.GUID);
		}
	}
}
