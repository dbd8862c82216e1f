/// <summary>
/// Abstract base: subclasses give a label, take a float value, reset, and accept string arguments.
/// </summary>
public abstract class Command {
	public abstract string GetLabel();

	public abstract void ApplyValue(float value);

	public abstract void Reset();

	public abstract bool HandleArguments(string[] args);
}
