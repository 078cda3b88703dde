// Stand-in for the Prime31 plug-in's namespace, which the game names but uses no type of. A
// namespace with no type exists only inside its own compilation, so src/Game.csproj compiles
// this file with the game.
namespace Prime31 { }
