using Xunit;

public class SaveTests : Prueba
{
    [Fact]
    public void PrimeraCargaGuardaElSaveYOtroSaveManagerLoLee()
    {
        Assert.Contains("<Tiempo>120</Tiempo>", UnityEngine.PlayerPrefs.GetString("save"));
        SaveManager.instance.PuntajeLevel(250);

        new UnityEngine.GameObject("SaveManager").AddComponent<SaveManager>();

        Assert.Equal(250, Save.gold);
        Assert.Equal(100f, Save.Vida[3]);
        SaveManager.instance.ResetSave();
        Assert.False(UnityEngine.PlayerPrefs.HasKey("save"));
    }
}
