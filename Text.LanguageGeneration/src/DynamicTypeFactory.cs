using System;
using System.Reflection;
using System.Reflection.Emit;

internal class DynamicTypeFactory {

  /// <summary>
  /// Creates an abstract type with the given full name in a reflection-only dynamic assembly.
  /// </summary>
  public static Type CreateType(string classFullName) {

    AssemblyName assemblyName = new AssemblyName("DynamicAssembly");
    AssemblyBuilder dynAssembly = AssemblyBuilder.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
    ModuleBuilder dynModule = dynAssembly.DefineDynamicModule(assemblyName.Name);
    TypeBuilder dynSiteType = dynModule.DefineType(classFullName, TypeAttributes.Public | TypeAttributes.ClassSemanticsMask | TypeAttributes.Abstract | TypeAttributes.Serializable);

    return dynSiteType.CreateType();
  }
}
