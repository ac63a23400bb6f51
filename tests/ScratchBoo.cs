using UnityEngine;
using Xunit;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Collection("Engine")]
public class ScratchBoo : EngineTest
{
    [Fact]
    public void Boo()
    {
        Assert.Equal("87.5", RuntimeServices.op_Addition(string.Empty, 87.5f));
        Assert.Equal(5f, RuntimeServices.Coerce(5, typeof(float)));
        Assert.True(RuntimeServices.EqualityOperator(1, 1.0));
        Assert.True(RuntimeServices.EqualityOperator(new string("ab".ToCharArray()), "ab"));
        var g = Engine.NewObject("a"); Engine.NewObject("a/b"); Engine.NewObject("a/c");
        Object.Destroy(g.transform.Find("c").gameObject); Engine.Frame();
        var e = UnityRuntimeServices.GetEnumerator(g.transform); int n = 0;
        while (e.MoveNext()) { n++; ((Transform)e.Current).parent = null; UnityRuntimeServices.Update(e, e.Current); }
        Assert.Equal(1, n);
        Assert.True(RuntimeServices.EqualityOperator(Engine.FindPath("a/c"), null));
        var arr = (int[])RuntimeServices.AddArrays(typeof(int), new[]{1}, new[]{2,3});
        Assert.Equal(3, arr.get_length());
    }
}
