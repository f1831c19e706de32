// Stand-in for the UnityScript and Boo runtimes that compiled UnityScript calls: fields and properties
// reached by name through reflection, and boxed values written back into their owners.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object SetProperty(object target, string name, object value)
		{
			var field = target.GetType().GetField(name);
			if (field != null) field.SetValue(target, value);
			else target.GetType().GetProperty(name).SetValue(target, value);
			return value;
		}
	}
}

namespace UnityScript.Lang
{
	public class UnityRuntimeServices
	{
		public static object GetProperty(object target, string name)
		{
			var field = target.GetType().GetField(name);
			return field != null ? field.GetValue(target) : target.GetType().GetProperty(name).GetValue(target);
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (var change in changes)
				Boo.Lang.Runtime.RuntimeServices.SetProperty(change.target, change.member, change.value);
		}

		public class ValueTypeChange
		{
			internal object target, value;
			internal string member;
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}
		}
	}
}
