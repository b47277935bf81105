/*
 * Compiles C# source in memory at run time with CSharpCodeProvider, referencing system,
 * system.data and system.xml. It then creates an instance of the generated class Judgement and
 * invokes a parameterless method on it by reflection. One Eval wraps a single expression in a
 * GetJude method that returns object. The other inserts whole member text and calls the named
 * method, which is how RelationStruct.isPass evaluates conditions. Compile errors are joined into
 * one exception message. Every call compiles and loads a new assembly.
 */
using System;
using System.Reflection;
using System.CodeDom.Compiler;
using System.Text;
using System.Diagnostics;
using Microsoft.CSharp;
namespace Belvotra.PackMage.DynamicLogic
{
    public class PubReflect
    {
        /// <summary>
        /// The expression is placed inside return (...), so it must be a single C# expression. A
        /// value-type result comes back boxed.
        /// </summary>
        public object Eval(string expression)
        {
            CSharpCodeProvider csharp = new CSharpCodeProvider();
            ICodeCompiler comp = (ICodeCompiler)csharp.CreateCompiler();
            CompilerParameters para = new CompilerParameters();
            para.ReferencedAssemblies.Add("system.dll");
            para.ReferencedAssemblies.Add("system.data.dll");
            para.ReferencedAssemblies.Add("system.xml.dll");
            para.GenerateExecutable = false;
            para.GenerateInMemory = true; //true:不生成dll文件  
            string code =
                        @"using System;  
                            using System.Data;    
                            using System.Xml;       
                            public  class Judgement
                            {         
                                 public  object  GetJude()
                                 {    
                                      return  (" + expression + @");    
                                 }  
                            }";
            CompilerResults compRes = comp.CompileAssemblyFromSource(para, code);
            Debug.Write(code);
            // All compiler error texts are concatenated without separators, written to the debug
            // output and thrown as one Exception.
            if (compRes.Errors.HasErrors)
            {
                StringBuilder builder = new StringBuilder();
                foreach (CompilerError e in compRes.Errors)
                {
                    builder.Append(e.ErrorText);
                }

                System.Diagnostics.Debug.WriteLine(builder.ToString());
                throw new Exception("编译错误:  " + builder.ToString());
            }
            Assembly asbly = compRes.CompiledAssembly;
            // The generated class is in the global namespace, so CreateInstance finds it by the
            // bare name Judgement.
            object judgement = asbly.CreateInstance("Judgement");
            MethodInfo method = judgement.GetType().GetMethod("GetJude");
            return method.Invoke(judgement, null);
        }

        /// <summary>
        /// sFunctionBody must declare a public method named sFunctionName that takes no parameters,
        /// since GetMethod looks up public members by name and Invoke passes no arguments.
        /// </summary>
        public object Eval(string sFunctionName, string sFunctionBody)
        {
            CSharpCodeProvider csharp = new CSharpCodeProvider();
            ICodeCompiler comp = (ICodeCompiler)csharp.CreateCompiler();
            CompilerParameters para = new CompilerParameters();
            para.ReferencedAssemblies.Add("system.dll");
            para.ReferencedAssemblies.Add("system.data.dll");
            para.ReferencedAssemblies.Add("system.xml.dll");
            para.GenerateExecutable = false;
            para.GenerateInMemory = true; //true:不生成dll文件  
            string code =
                        @"using System;  
                            using System.Data;    
                            using System.Xml;
                            using System.Text;      
                            public  class Judgement
                            {         
                                 " + sFunctionBody + @"
                            }";
            CompilerResults compRes = comp.CompileAssemblyFromSource(para, code);
            Debug.Write(code);
            if (compRes.Errors.HasErrors)
            {
                StringBuilder builder = new StringBuilder();
                foreach (CompilerError e in compRes.Errors)
                {
                    builder.Append(e.ErrorText);
                }

                System.Diagnostics.Debug.WriteLine(builder.ToString());
                throw new Exception("编译错误:  " + builder.ToString());
            }
            Assembly asbly = compRes.CompiledAssembly;
            object judgement = asbly.CreateInstance("Judgement");
            MethodInfo method = judgement.GetType().GetMethod(sFunctionName);
            return method.Invoke(judgement, null);
        }
    }
}
