namespace Lorsatro.Collections
{
    /// <summary>
    /// Représente la méthode qui gère la notification de modification d'une collection.
    /// </summary>
    public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
