// Stand-in for the Windows script control (the COM object MSScriptControl.ScriptControl), which does
// not exist outside Windows: it evaluates JavaScript with Jint and gives the value of the last statement.
using Jint;

namespace MSScriptControl
{
    public class ScriptControl
    {
        public string Language { get; set; }

        public object Eval(string expression)
        {
            return new Engine().Evaluate(expression).ToObject();
        }
    }
}
