namespace formulare
{
    /// <summary>
    /// Nástroj vybraný na mapě v hlavním okně. Určuje, co udělá kliknutí do mapy.
    /// </summary>
    public enum vyberAkce
    {
        plus,   // přiblížení
        minus,  // oddálení
        posun,  // posun mapy tažením
        pridej, // přidání sběrného místa
        uprav,  // úprava nejbližšího sběrného místa
        odeber  // odebrání nejbližšího sběrného místa
    }
}
