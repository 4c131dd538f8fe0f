/*
 * One parameterless Start method for anything that can be started.
 */
namespace PelneNo {
    public interface IStartable {
        void Start();
    }
}
