using System;
using System.Reflection;
using System.Reflection.Emit;

internal class DynamicTypeFactory {

  /// <summary>
  /// Creates an abstract type with the given full name in a reflection-only dynamic assembly.
  /// </summary>
  public static Type CreateType(string classFullName) {

    AssemblyName assemblyName = new AssemblyName("DynamicAssembly");
    AssemblyBuilder dynAssembly = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.ReflectionOnly);
    ModuleBuilder dynModule = dynAssembly.DefineDynamicModule(assemblyName.Name, assemblyName.Name + Constants._gi, false);
    TypeBuilder dynSiteType = dynModule.DefineType(classFullName, TypeAttributes.Public | TypeAttributes.ClassSemanticsMask | TypeAttributes.Abstract | TypeAttributes.Serializable);

    return dynSiteType.CreateType();
  }
}
