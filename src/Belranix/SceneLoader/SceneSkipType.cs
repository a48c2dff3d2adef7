/*
 * Declares four named skip modes: Button, Instant, InstantComplete and AnyKey.
 */
namespace Belranix.SceneLoader {
    public enum SceneSkipType {
        Button,
        Instant,
        InstantComplete,
        AnyKey
    }
}
