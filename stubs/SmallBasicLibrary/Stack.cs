// Stand-in for the Small Basic runtime library: Stack, last in first out for each name, safe to
// use from the key handler's thread. Popping an empty stack gives the empty value.
using System.Collections.Generic;

namespace Microsoft.SmallBasic.Library
{
    public static class Stack
    {
        private static readonly Dictionary<string, Stack<Primitive>> stacks = new Dictionary<string, Stack<Primitive>>();

        public static void PushValue(Primitive stackName, Primitive value)
        {
            lock (stacks)
            {
                if (!stacks.TryGetValue(stackName.ToString(), out Stack<Primitive> stack))
                {
                    stacks[stackName.ToString()] = stack = new Stack<Primitive>();
                }
                stack.Push(value);
            }
        }

        public static Primitive PopValue(Primitive stackName)
        {
            lock (stacks)
            {
                return stacks.TryGetValue(stackName.ToString(), out Stack<Primitive> stack) && stack.Count > 0 ? stack.Pop() : "";
            }
        }
    }
}
