/// <summary>The delegate the sound tracks take for their callbacks.</summary>
public static class PELVODEX
{
    public delegate void VoidDelegate();
}
