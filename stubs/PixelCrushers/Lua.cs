// Stand-in for the Pixel Crushers Dialogue System: Lua (only what the game calls).
// The Lua itself is real: it is handed on to MoonSharp.
using System;
using System.Linq;
using System.Reflection;
using MoonSharp.Interpreter;

namespace PixelCrushers.DialogueSystem
{
    public static class Lua
    {
        private static Script environment = NewEnvironment();

        internal static Script Environment => environment;

        internal static Table Variables => environment.Globals.Get("Variable").Table;

        public struct Result
        {
            private readonly DynValue value;

            public Result(DynValue value)
            {
                this.value = value ?? DynValue.Nil;
            }

            public string AsString => value.IsNil() ? string.Empty : value.CastToString() ?? value.ToPrintString();
            public int AsInt => (int)(value.CastToNumber() ?? 0);
            public bool AsBool => value.CastToBool();
        }

        /// <summary>Runs Lua code; a bare expression is evaluated and its value returned.</summary>
        public static Result Run(string luaCode)
        {
            if (string.IsNullOrWhiteSpace(luaCode))
            {
                return new Result(DynValue.Nil);
            }
            try
            {
                // Errors other than syntax errors propagate here, while the Dialogue System's
                // Lua.Run logs them by default.
                return new Result(environment.DoString("return " + luaCode));
            }
            catch (SyntaxErrorException)
            {
                return new Result(environment.DoString(luaCode));
            }
        }

        public static void RegisterFunction(string functionName, object target, MethodInfo method)
        {
            var parameters = method.GetParameters();
            environment.Globals[functionName] = DynValue.NewCallback((context, arguments) =>
            {
                var values = parameters.Select((parameter, i) => Convert(arguments[i], parameter.ParameterType)).ToArray();
                return DynValue.FromObject(environment, method.Invoke(method.IsStatic ? null : target, values));
            }, functionName);
        }

        public static void UnregisterFunction(string functionName)
        {
            environment.Globals.Remove(functionName);
        }

        /// <summary>Forgets every variable set by the dialogues.</summary>
        internal static void ResetVariables()
        {
            environment.Globals["Variable"] = new Table(environment);
        }

        private static object Convert(DynValue value, Type type)
        {
            if (value.IsNil())
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            return type == typeof(string) ? value.CastToString() : value.ToObject(type);
        }

        private static Script NewEnvironment()
        {
            // MoonSharp takes an assembly with UnityEngine types for Unity, and writes that it can't read Unity's
            // resources; it loads no scripts from files here, so that line is kept off the console.
            var output = Console.Out;
            Console.SetOut(System.IO.TextWriter.Null);
            try
            {
                var script = new Script(CoreModules.Preset_SoftSandbox);
                script.Globals["Variable"] = new Table(script);
                return script;
            }
            finally
            {
                Console.SetOut(output);
            }
        }
    }
}
